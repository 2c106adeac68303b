using Nordemex.MPP.Common;

namespace Nordemex.MPP.Workbench.ImportWizard
{
    /// <summary>
    /// An interface implemented by all step forms in the import wizard.
    /// </summary>
    public interface IImportWizardControl
    {
        /// <summary>
        /// Indicates if the current form is valid, and thus the user is allowed
        /// to switch to the next step.
        /// </summary>
        /// <returns>bool</returns>
        bool AcceptChanges();

        /// <summary>
        /// Indicates leaving this step is OK.
        /// </summary>
        bool IsValid { get; }

        /// <summary>
        /// Instructs the form to show validation error via AWB UI. If the form provides 
        /// its own error UI, then it can override this method and show that instead or even
        /// as well as the AWB error UI.
        /// </summary>
        void ShowValidationError();

        /// <summary>
        /// The caption of the step on the import wizard form
        /// </summary>
        string Caption { get; }

        /// <summary>
        /// The Import Options this screen is bound to
        /// </summary>
        ImportOptions Options { get; }
    }
}
