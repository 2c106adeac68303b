using System.Collections.Generic;

namespace Nordemex.MPP.Common.Extensibility
{
    /// <summary>
    /// Represents an extension interface, that supports the ability to add menu items to the generic extension.
    /// </summary>
    public interface IGenericExtension2
    {
        /// <summary>
        /// Sets the list of MenuItems that are to be injected into the application dynamically. 
        /// </summary>
        List<GenericMenuItemInfo> MenuItems { get; set; }
    }
}
