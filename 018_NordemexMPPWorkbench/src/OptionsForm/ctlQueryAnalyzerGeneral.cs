/*
 * Lets the user edit the query editor, notification and history settings in Config.Cfg. The
 * constructor copies each setting into its control, IsModified compares each control with its
 * setting, and AcceptChanges writes all of them back only when at least one differs.
 */
using System;
using System.Windows.Forms;
using Nordemex.MPP.Common;

namespace Nordemex.MPP.Workbench.OptionsForm
{
    public partial class ctlQueryAnalyzerGeneral : UserControl, IOptionsControl
    {
        #region Interface implmentations
        public ctlQueryAnalyzerGeneral()
        {
            InitializeComponent();

            chkEnableHilite.Checked = Config.Cfg.QAEnableSyntaxHilite;
            chkWordWrap.Checked = Config.Cfg.QAWordWrap;
            chkPromptToSaveSQL.Checked = Config.Cfg.QAPromptToSaveSQL;
            // The NumericUpDown accepts only values from its Minimum of 1 to its Maximum of 3000,
            // so a stored history size outside that range makes this assignment throw.
            edtHistorySize.Value = Config.Cfg.QAHistorySize;
            chkFlashWindow.Checked = Config.Cfg.QAFlashInactiveWindow;
            chkBeep.Checked = Config.Cfg.QAMessageBeepOnInactiveWindow;
            chkMonitorFileChanges.Checked = Config.Cfg.QAMonitorExtrernalFileChanges;
            chkRememberDBForTab.Checked = Config.Cfg.QARememberDBForTab;
            chkLockEditOnExecute.Checked = Config.Cfg.QALockEditWhileExecuting;
            chkEnableDragDrop.Checked = Config.Cfg.QAEnableDragDrop;
            chkShowLineNumbers.Checked = Config.Cfg.QAShowLineNumbers;
        }
        /// <summary>
        /// These are read-only wrappers over three checkboxes; the remaining settings are read
        /// straight from their controls.
        /// </summary>
        private bool EnableSyntaxHilite
        {
            get { return chkEnableHilite.Checked; }
        }
        private bool WordWrap
        {
            get { return chkWordWrap.Checked; }
        }
        private bool PromptToSaveSQL
        {
            get { return chkPromptToSaveSQL.Checked; }
        }
        public bool AcceptChanges()
        {
            // Writing happens only when something changed, and the method returns true in every
            // case.
            if (IsModified)
            {
                Config.Cfg.QAEnableSyntaxHilite = EnableSyntaxHilite;
                Config.Cfg.QAWordWrap = WordWrap;
                Config.Cfg.QAPromptToSaveSQL = PromptToSaveSQL;
                // Convert.ToInt32 turns the control's decimal into the integer setting; IsModified
                // uses the same conversion, so both compare like values.
                Config.Cfg.QAHistorySize = Convert.ToInt32(edtHistorySize.Value);
                Config.Cfg.QAFlashInactiveWindow = chkFlashWindow.Checked;
                Config.Cfg.QAMessageBeepOnInactiveWindow = chkBeep.Checked;
                Config.Cfg.QAMonitorExtrernalFileChanges = chkMonitorFileChanges.Checked;
                Config.Cfg.QARememberDBForTab = chkRememberDBForTab.Checked;
                Config.Cfg.QALockEditWhileExecuting = chkLockEditOnExecute.Checked;
                Config.Cfg.QAEnableDragDrop = chkEnableDragDrop.Checked;
                Config.Cfg.QAShowLineNumbers = chkShowLineNumbers.Checked;
            }
            return true;
        }
        public void RejectChanges()
        {
        }

        public bool IsModified
        {
            get
            {
                // Any single difference makes the whole control count as modified.
                return  Config.Cfg.QAEnableSyntaxHilite != EnableSyntaxHilite ||
                        Config.Cfg.QAWordWrap != WordWrap ||
                        Config.Cfg.QAPromptToSaveSQL != PromptToSaveSQL ||
                        Config.Cfg.QAHistorySize != Convert.ToInt32(edtHistorySize.Value) ||
                        Config.Cfg.QAFlashInactiveWindow != chkFlashWindow.Checked ||
                        Config.Cfg.QAMessageBeepOnInactiveWindow != chkBeep.Checked ||
                        Config.Cfg.QAMonitorExtrernalFileChanges != chkMonitorFileChanges.Checked ||
                        Config.Cfg.QARememberDBForTab != chkRememberDBForTab.Checked ||
                        Config.Cfg.QALockEditWhileExecuting != chkLockEditOnExecute.Checked ||
                        Config.Cfg.QAEnableDragDrop != chkEnableDragDrop.Checked ||
                        Config.Cfg.QAShowLineNumbers != chkShowLineNumbers.Checked;
            }
        }
        public bool IsValid
        {
            // Validation always passes, so ShowValidationError has nothing to show.
            get { return true; }
        }
        public void ShowValidationError() { }
        #endregion
    }
}
