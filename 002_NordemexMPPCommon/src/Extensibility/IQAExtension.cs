#region Namespaces

using System;
using System.Windows.Forms;

#endregion Namespaces

namespace Nordemex.MPP.Common.Extensibility
{
    // Extension Interface is IQAExtension (version 1).
    // This is the first interface to implement; everything below is an enhancement.
    // Implement any of the IQAExtension* interfaces to enhance the extension with additional features.

    /// <summary>
    /// Represents an extension interface.
    /// This interface enumerates contract specific to QA Extensions and thereby
    /// QAExtensionFeatures.Base will be included implictly.
    /// </summary>
    public interface IQAExtension
    {
        /// <summary>
        /// Event that is raised by the Extension when context information is needed for the Extension to work.
        /// </summary>
        event ContextRequiredDelegate ContextRequired;

        /// <summary>
        /// Event that is raised by the Extension when an Action is needed (for example, change the active tab, etc).
        /// </summary>
        event ActionRequiredDelegate PerformAction;
    }
}
