using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Nordemex.MPP.Common.Extensibility
{

    /// <summary>
    /// Unlike IQAExtension, Invoke here receives only the main form, with no connection string or
    /// selected database or object.
    /// </summary>
    public interface IGenericExtension : IDisposable
    {
        event GenericActionRequiredDelegate PerformAction;

        string Title { get; }
        string Description { get; }
        string Copyright { get; }

        void ShowInfo(IWin32Window owner);
        /// <summary>
        /// Main menus take no provider type, while toolbar items below do.
        /// </summary>
        List<ToolStripItem> GetMainMenus();

        void Invoke(Form mainForm);

        /// <summary>
        /// <para>
        /// An abbreviation for the title of the extension.
        /// </para>
        /// </summary>
        /// <remarks>
        /// <para>
        /// This is used for example in the registry key name, left navigation panel text, etc.
        /// </para>
        /// </remarks>
        string TitleAbbreviation { get; }
        /// <summary>
        /// Items are requested per provider type, so they may differ for each warehouse kind.
        /// </summary>
        List<ToolStripItem> GetToolbarItems(DatabaseUtils.DataProviderType providerType);
        /// <summary>
        /// Paired with ShowOptionsDialog. Returning true advertises that the dialog exists.
        /// </summary>
        bool HasOptionsDialog { get; }
        void ShowOptionsDialog(IWin32Window owner);
        /// <summary>
        ///  <para>
        ///  Whether the title of the extension should be visible in MainForm's Options dialog.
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
        ///  <para>
        ///  Whether the extension should save the configuration in the Windows Registry.
        /// </para>
        /// </summary>
        /// <remarks>
        /// <para>
        /// If you pass a "false" here, the extension is supposed to create an
        /// XML file in the ".nordemex" subfolder of "Documents amd Settings\USER_NAME" (i.e. in USER_DOCUMENTS\.nordemex") folder 
        /// and use it for configuration purpose. The base class exposes an utility method to get the proper folder path.
        /// </para>
        /// </remarks>
        bool SaveConfigToRegistry { get; }

    }
}
