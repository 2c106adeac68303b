using System;

namespace Nordemex.MPP.UI
{
    /// <summary>
    /// Handling for Property controls on Forms with Errorproviders that the form does not handle.
    /// </summary>
    public interface IUDXPropControl : IDisposable
    {
        /// <summary>
        /// Apply any changes
        /// </summary>
        /// <returns></returns>
        bool AcceptChanges();

        /// <summary>
        /// Cancel any changes
        /// </summary>
        void RejectChanges();

        /// <summary>
        /// True if there are any pending changes
        /// </summary>
        bool IsModified { get; }

        /// <summary>
        /// True if the data is valid, most control just return true.
        /// </summary>
        /// <remarks>
        /// On some controls if the data is not valid it is cleared so the form can be committed and does not appear radioactive,
        /// the control caches the data and does not wipe it out.
        /// </remarks>
        bool IsValid { get; }

        /// <summary>
        /// Handles displaying any Error Messages
        /// </summary>
        void ShowValidationError();
    }
}
