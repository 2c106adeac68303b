using System.Windows.Forms;

namespace Nordemex.MPP.Common.Extensibility
{
    /// <summary>
    /// Represents an extension interface, that supports the ability to add a single menu item to the generic extension.
    /// </summary>
    public interface IGenericExtension3
    {
        /// <summary>
        /// Sets a MenuItem that is to be injected into the application dynamically. 
        /// </summary>
        GenericMenuItemInfo MenuItem { get; set; }
    }
}
