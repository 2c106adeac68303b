using System.Windows.Forms;

namespace Nordemex.MPP.Common.Extensibility
{
    /// <summary>
    /// Represents an extension interface, that supports the ability to add menu items to the QA toolbar,
    /// an options panel and a title abbreviation.
    /// </summary>
    public interface IQAExtension2
    {
        /// <summary>
        /// Sets a MenuItem that appears in the Object Tree Context Menu in QA. This can be a MenuItem that has no child items.
        /// </summary>
        MenuItemInfo ObjectTreeMenuItem { get; set; }

        ///<summary>
        /// Sets a MenuItem that appears in the Results Context Menu in QA.  This can be a MenuItem that has no child items.
        ///</summary>
        MenuItemInfo ResultsMenuItem { get; set; }

        ///<summary>
        /// Sets a MenuItem that appears in the editor portion in QA.
        ///</summary>
        MenuItemInfo EditorMenuItem { get; set; }

        ///<summary>
        /// Sets a second MenuItem that appears in the editor portion in QA.
        ///</summary>
        MenuItemInfo EditorMenuItem2 { get; set; }

        ///<summary>
        /// Sets a Button that appears in the toolbar in QA.
        ///</summary>
        ToolbarItemInfo ToolbarItem { get; set; }

        /// <summary>
        /// Sets a UserControl that appears in the Options dialog in QA.
        /// </summary>
        UserControl OptionsPanel { get; set; }

        /// <summary>
        /// Sets the title abbreviation.
        /// </summary>
        string TitleAbbreviation { get; set; }
    }
}
