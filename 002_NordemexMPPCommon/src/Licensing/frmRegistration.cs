/*
 * Three page controls live in fields for the form's whole life; ShowPage puts one of them into
 * pnlPage and records it in page, and btnNext_Click reads page to decide between moving on and
 * finishing. Each page implements IWizardPage, which gives its caption, the check run before Next
 * or Finish acts, and the message shown when that check fails. Setting DialogResult ends the modal
 * dialog, so each failure writes to lblMessage and returns instead, leaving the user on the same
 * page to retry or cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Nordemex.MPP.Common.LicensingService;
using static Nordemex.MPP.Common.Utilities;

namespace Nordemex.MPP.Common.Licensing
{
    /// <summary>
    /// The registration wizard: the "Registration Action" page (ctlEvaluation), then the one step its chosen action
    /// needs. A code goes to LicenseContainer.ApplyLicense; a Community Edition registration asks the licence service
    /// (LicenseContainer.ServiceURL) for a code and applies it; continuing the evaluation needs no step. DialogResult
    /// is OK once the copy is registered or its evaluation continued.
    /// </summary>
    public class frmRegistration : Form
    {
        /// <summary>
        /// Created once and reused, so going Back and then Next shows the same instance with the
        /// text already typed still in it.
        /// </summary>
        private readonly ctlEvaluation pgAction = new ctlEvaluation();
        private readonly ctlLicenseCode pgCode = new ctlLicenseCode();
        private readonly ctlCERegistration pgCE = new ctlCERegistration();
        /// <summary>
        /// The page now shown; set only by ShowPage and compared by reference with the three page
        /// fields in btnNext_Click.
        /// </summary>
        private UserControl page;
        private Label lblCaption = new Label();
        /// <summary>
        /// Shows failures of the licence service or of the licence code; every page change clears
        /// it.
        /// </summary>
        private Label lblMessage = new Label();
        private Panel pnlPage = new Panel();
        private Button btnBack = new Button();
        private Button btnNext = new Button();
        private Button btnCancel = new Button();

        public frmRegistration()
        {
            InitializeComponent();
            // Starting on the action page leaves Back disabled and the button reading Next.
            ShowPage(pgAction);
        }

        /// <summary>
        /// The licence check of the program's start: an evaluation copy goes on only through the wizard.
        /// False (cancelled) ends the program.
        /// </summary>
        public static bool CheckLicense()
        {
            // A copy that is not an evaluation passes without the form being shown.
            if (!LicenseContainer.Instance.IsEvaluation) return true;
            // Only btnNext_Click sets DialogResult to OK; Cancel, Esc or closing the window give
            // Cancel, so the method returns false.
            using (var frm = new frmRegistration())
                return frm.ShowDialog() == DialogResult.OK;
        }

        /// <summary>
        /// AcceptButton makes Enter run btnNext_Click, and CancelButton makes Esc close the dialog
        /// with Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            lblCaption.SetBounds(12, 9, 620, 20);
            lblCaption.Font = new Font(Font, FontStyle.Bold);
            pnlPage.SetBounds(12, 32, 620, 350);
            lblMessage.SetBounds(12, 386, 620, 34);
            lblMessage.ForeColor = Color.Firebrick;
            lblMessage.Name = "lblMessage";
            btnBack.Name = "btnBack";
            btnBack.Text = "< &Back";
            btnBack.SetBounds(395, 425, 75, 23);
            btnBack.Click += (s, e) => ShowPage(pgAction);
            btnNext.SetBounds(476, 425, 75, 23);
            btnNext.Click += btnNext_Click;
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(557, 425, 75, 23);
            Controls.AddRange(new Control[] { lblCaption, pnlPage, lblMessage, btnBack, btnNext, btnCancel });
            AcceptButton = btnNext;
            CancelButton = btnCancel;
            ClientSize = new Size(644, 460);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = string.Format("{0} Registration", BaseConfig.FullAppName);
        }

        private void ShowPage(UserControl pg)
        {
            // Clear removes the previous page without disposing it, which is what lets the fields
            // keep their pages between visits.
            pnlPage.Controls.Clear();
            pg.Dock = DockStyle.Fill;
            pnlPage.Controls.Add(pg);
            page = pg;
            pg.SelectNextControl(null, true, true, true, false);
            // Each page must implement IWizardPage; any other control would make this cast throw
            // InvalidCastException.
            lblCaption.Text = ((IWizardPage)pg).Caption;
            lblMessage.Text = string.Empty;
            // Back exists only off the action page, and only the action page moves on; the other
            // two pages finish.
            btnBack.Enabled = pg != pgAction;
            btnNext.Text = pg == pgAction ? "&Next >" : "&Finish";
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            IWizardPage wizardPage = (IWizardPage)page;
            // Validation comes first on every page, so neither the service nor ApplyLicense is
            // reached with empty required input.
            if (!wizardPage.IsValid)
            {
                wizardPage.ShowValidationError();
                return;
            }
            if (page == pgAction)
            {
                switch (pgAction.Action)
                {
                    case ctlEvaluation.LicensingAction.EnterCode:
                        ShowPage(pgCode);
                        break;
                    case ctlEvaluation.LicensingAction.RegisterForCE:
                        ShowPage(pgCE);
                        break;
                    // Any other action closes the dialog with OK without applying a code.
                    default:
                        DialogResult = DialogResult.OK;
                        break;
                }
                return;
            }

            // On the code page this is the code to apply; on the Community Edition page it is
            // replaced by the code the service returns.
            string code = pgCode.Code;
            if (page == pgCE)
            {
                try
                {
                    // The finally block restores the cursor whether the call returns or throws.
                    Cursor = Cursors.WaitCursor;
                    using (var service = new LicenseService(LicenseContainer.Instance.ServiceURL))
                        code = service.GetCELicense(LicenseContainer.MachineCode, pgCE.UserData);
                }
                catch (Exception ex)
                {
                    // The failure is logged and shown, and the return keeps the dialog open so the
                    // registration can be sent again.
                    Log.error(ex);
                    lblMessage.Text = string.Format("The licence service could not register this copy: {0}", ex.Message);
                    return;
                }
                finally
                {
                    Cursor = Cursors.Default;
                }
            }
            // A false result keeps the dialog open and the copy unregistered.
            if (LicenseContainer.Instance.ApplyLicense(code))
                DialogResult = DialogResult.OK;
            else
                lblMessage.Text = "The licence code is not valid; this copy stays unregistered.";
        }
    }

    /// <summary>The step of "enter a code": the licence code received.</summary>
    internal class ctlLicenseCode : UserControl, IWizardPage
    {
        /// <summary>
        /// Multiline so a long or wrapped code can be pasted whole; Code trims what is entered.
        /// </summary>
        private TextBox txtCode = new TextBox { Name = "txtCode", Multiline = true, ScrollBars = ScrollBars.Vertical };

        public ctlLicenseCode()
        {
            var lblCode = new Label { Text = "&Licence code:", Left = 4, Top = 4, Width = 600 };
            txtCode.SetBounds(7, 24, 606, 150);
            Controls.AddRange(new Control[] { lblCode, txtCode });
        }

        /// <summary>
        /// Trimmed, so a code of only spaces or line breaks counts as empty in IsValid.
        /// </summary>
        public string Code { get { return txtCode.Text.Trim(); } }

        public bool IsValid { get { return Code.Length > 0; } }

        public void ShowValidationError()
        {
            MessageBox.Show(this, "Please enter the licence code you have received.", BaseConfig.FullAppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            txtCode.Focus();
        }

        public string Caption { get { return "Licence Code"; } }
    }

    /// <summary>The step of "register for the community edition": the registration details (the licence's user data).</summary>
    internal class ctlCERegistration : UserControl, IWizardPage
    {
        /// <summary>
        /// The order sets the labels, the keys of UserData and the indexes IsValid checks: 1, 2 and
        /// 3 are first name, last name and email.
        /// </summary>
        private static readonly string[] Fields = { "Salutation", "First Name", "Last Name", "Email", "Organization", "Country" };
        private readonly TextBox[] boxes = new TextBox[Fields.Length];

        public ctlCERegistration()
        {
            for (int i = 0; i < Fields.Length; i++)
            {
                Controls.Add(new Label { Text = Fields[i] + ":", Left = 4, Top = 7 + i * 30, Width = 100 });
                // The name is the field without spaces, e.g. "First Name" gives "txtFirstName".
                boxes[i] = new TextBox { Name = "txt" + Fields[i].Replace(" ", string.Empty), Left = 110, Top = 4 + i * 30, Width = 300 };
                Controls.Add(boxes[i]);
            }
        }

        /// <summary>"Salutation=..;First Name=..;..": the form LicenseContainer.UserData reads.</summary>
        public string UserData
        {
            get
            {
                string[] items = new string[Fields.Length];
                // Each box becomes Field=value with its text trimmed, and the items are joined by
                // ';', e.g. "Salutation=Dr;First Name=Eva;Last Name=Berg;..."; an empty box still
                // yields its key with nothing after '='.
                for (int i = 0; i < Fields.Length; i++) items[i] = Fields[i] + "=" + boxes[i].Text.Trim();
                return string.Join(";", items);
            }
        }

        /// <summary>First name, last name and email are required.</summary>
        public bool IsValid { get { return boxes[1].Text.Trim().Length > 0 && boxes[2].Text.Trim().Length > 0 && boxes[3].Text.Trim().Length > 0; } }

        public void ShowValidationError()
        {
            MessageBox.Show(this, "Please enter your first name, last name and email.", BaseConfig.FullAppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public string Caption { get { return "Community Edition Registration"; } }
    }
}
