using System;

namespace Nordemex.MPP.Workbench.Analyzers
{
    /// <summary>
    /// Implemented by Analyzer Wizard forms
    /// </summary>
    public interface IAnalyzerWizardPage : IDisposable
    {
        /// <summary>
        /// True if the screen is valid and OK to go to next screen
        /// </summary>
        bool IsValid { get; }

        /// <summary>
        /// Instructs the page to update some UI to show validation error
        /// </summary>
        void ShowValidationError();

        /// <summary>
        /// The caption of the wizard page
        /// </summary>
        string Caption { get; }

        /// <summary>
        /// Provides a hook for the wizard page to handle a hide/show visibility event.
        /// </summary>
        void WizardControl_OnVisibilityChanging(object sender, VisibilityChangingEventArgs args);

        /// <summary>
        /// The Anaylzer Options bound to this control
        /// </summary>
        AnalyzerOptions ControlOptions { get; }
    } //interface

    /// <summary>
    /// Delegate for when a wizard page is shown or hidden.
    /// 
    /// Primarily to permit skipping certain wizard pages such as when 
    /// the DataFlags is set to None
    /// </summary>
    public delegate void VisibilityChangingDelegate(object sender, VisibilityChangingEventArgs args);
}
