/*
 * Contract for a licensing wizard page: a validity check, error display and caption.
 */
using System.Windows.Forms;

namespace Nordemex.MPP.Common.Licensing
{
    public interface IWizardPage
    {
        bool IsValid { get; }
        void ShowValidationError();
        string Caption { get; }
    }
}
