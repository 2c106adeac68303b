/*
 * Builds a registration wizard page offering three licensing choices: register for the free
 * edition, apply a license code, or keep evaluating. The constructor fills in text from BaseConfig
 * and the LicenseContainer singleton, and the layout depends on whether the running copy is an
 * evaluation. An expired evaluation keeps all three buttons but disables continuing, while a
 * registered copy hides two buttons and offers only an upgrade code. The Action property turns the
 * radio buttons into a LicensingAction value and back.
 */
using System;
using System.Windows.Forms;

namespace Nordemex.MPP.Common.Licensing {
    public partial class ctlEvaluation : UserControl, IWizardPage {
        public enum LicensingAction {
            RegisterForCE,
            EnterCode,
            ContinueEvaluation
        }

        public ctlEvaluation() {
            InitializeComponent();
            // This must run after InitializeComponent, because the designer text holds the {0}
            // placeholder that is replaced with the application name.
            rbtnRequestCE.Text = String.Format(rbtnRequestCE.Text, BaseConfig.FullAppName);

            if(LicenseContainer.Instance.IsEvaluation) {
                // For example, 30 usage days with 12 used leaves 18; with 31 used it is -1, which
                // is handled like expiry below.
                int daysLeft = LicenseContainer.Instance.EvaluationUsageDays - LicenseContainer.Instance.EvaluationUsedDays;
                if(LicenseContainer.Instance.IsEvaluationExpired || daysLeft < 0) {
                    rbtnContinueEval.Enabled = false;
                    lblHeader.Text = String.Format("This evaluation copy of the {0} has already expired.\r\n" 
                                                 + "Please select an action below for registering your copy of the {0}.", BaseConfig.FullAppName);
                }
                else
                    lblHeader.Text = String.Format("This is an evaluation version of the {0}.\r\n"
                                                 + "It is fully functional during {1} unique usage days.\r\n"
                                                 + "The application has already been used for {2} days leaving {3} days of evaluation left.\r\n"
                                                 + "Please select an action below for registering your copy of the {0}.",
                                                   BaseConfig.FullAppName, LicenseContainer.Instance.EvaluationUsageDays, LicenseContainer.Instance.EvaluationUsedDays, daysLeft);
            } else {
                rbtnRequestCE.Visible = false;
                rbtnContinueEval.Visible = false;
                // The designer checks the request button by default, but it is hidden here, so
                // checking this button clears it and keeps the selection visible.
                rbtnEnterCode.Checked = true;
                rbtnEnterCode.Text = @"I have received an upgrade code and would like to apply it";

                lblHeader.Text = String.Format("This copy of the {0} {1} is registered to\r\n"
                                             + "{2} {3} {4}\r\n"
                                             + "{5}\r\n"
                                             + "{6}\r\n"
                                             + "Please select an action below for upgrading your copy of the application.",
                                               BaseConfig.FullAppName, LicenseContainer.Instance.Edition, 
                                               LicenseContainer.Instance.Salutation, LicenseContainer.Instance.FirstName,  LicenseContainer.Instance.LastName, 
                                               LicenseContainer.Instance.Organization, LicenseContainer.Instance.Country);
            }
        }

        public bool IsValid {
            get { return true;        }
        }

        public void ShowValidationError() {
            
        }

        public string Caption {
            get { return "Registration Action"; }
        }

        public LicensingAction Action {
            get {
                // The request button is tested first, then the code button; any other state maps
                // to ContinueEvaluation.
                return (rbtnRequestCE.Checked ? LicensingAction.RegisterForCE : (rbtnEnterCode.Checked ? LicensingAction.EnterCode : LicensingAction.ContinueEvaluation));
            }
            set {
                switch(value) {
                    case LicensingAction.EnterCode:
                        rbtnEnterCode.Checked = true;
                        break;
                    case LicensingAction.ContinueEvaluation:
                        rbtnContinueEval.Checked = true;
                        break;
                    // RegisterForCE and any value outside the enum both select the request button.
                    default:
                        rbtnRequestCE.Checked = true;
                        break;
                }
            }
        }
    }
}
