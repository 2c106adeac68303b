/*
 * Contract for a disposable control that accepts or rejects changes, reports modified and valid
 * state, and shows validation errors.
 */
using System;

namespace Nordemex.MPP.Netezza
{
    public interface ISPPropControl : IDisposable
    {
        bool AcceptChanges();
        void RejectChanges();

        bool IsModified { get; }
        bool IsValid { get; }

        void ShowValidationError();
    }
}
