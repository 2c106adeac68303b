#region Namespaces

using System;
using System.Windows.Forms;

#endregion Namespaces

namespace Nordemex.MPP.Common.Extensibility
{
    /// <summary>
    /// Represents an extension interface.
    /// This interface enumerates contract specific to Generic Extensions and thereby
    /// GenericExtensionFeatures.Base will be included implictly.
    /// </summary>
    public interface IGenericExtension
    {
        /// <summary>
        /// Event that is raised by the Extension when an Action is needed (for example, change the active tab, etc).
        /// </summary>
        event GenericActionRequiredDelegate PerformAction;
    }
}
