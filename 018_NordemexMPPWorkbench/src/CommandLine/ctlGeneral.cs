/*
 * A user control that edits the email notification settings of an unattended command. The send
 * checkbox enables or disables a tab control with SMTP server, recipient and option pages.
 * AssignFrom loads a command's settings into the child controls, and AssignTo writes them back
 * only after ValidateInput passes. Edits in any child control raise Modified through
 * GenericModifiedHandler, except while ignoreChanges is set during construction or loading.
 * SendTestMessage runs the same validation before it sends.
 */
using System;
using Nordemex.MPP.Common;
using System.Windows.Forms;

namespace Nordemex.MPP.Workbench.CommandLine
{
    public partial class ctlGeneral : UserControl
    {
        public event EventHandler Modified;
        /// <summary>
        /// Starts true so that setting the default event in the constructor does not raise
        /// Modified; the constructor clears it as its last step.
        /// </summary>
        private bool ignoreChanges = true;

        public ctlGeneral()
        {
            InitializeComponent(); 
            // Index 0 is the failure-only choice, which AssignTo stores as EmailOnFailure true and
            // EmailOnSuccess false.
            cbxEvent.SelectedIndex = 0;
            ignoreChanges = false;
        }

        protected void OnModified()
        {
            // Suppressed while ignoreChanges is true, so values set from code are not reported as
            // user edits.
            if (Modified != null && !ignoreChanges)
                Modified(this, EventArgs.Empty);
        }

        private void GenericModifiedHandler(object sender, EventArgs e)
        {
            OnModified();
        }

        private void chkSendEmail_CheckedChanged(object sender, EventArgs e)
        {
            // The designer starts tabControl1 disabled, and this keeps it in step with the
            // checkbox. During AssignFrom this handler still enables or disables the tabs, but
            // OnModified is silenced.
            tabControl1.Enabled = chkSendEmail.Checked;
            OnModified();
        }

        /// <summary>
        /// Returns true at once when sending is off. Otherwise it checks the SMTP settings, then
        /// From, To, CC and Bcc in that order, and stops at the first failure. It then requires at
        /// least one address across To, CC and Bcc: counts of 0, 0 and 1 pass, while 0, 0 and 0
        /// fail. On failure it selects the tab holding the bad input.
        /// </summary>
        public bool ValidateInput()
        {
            var result = false;
            if (chkSendEmail.Checked)
            {
                result = ctlSMTP.ValidateInput();
                if (result)
                {
                    result = ctlFrom.ValidateEmails();
                    if (result)
                        result = ctlTo.ValidateEmails();
                    if (result)
                        result = ctlCC.ValidateEmails();
                    if (result)
                        result = ctlBcc.ValidateEmails();
                    if (result)
                    {
                        result = ctlTo.Values.Count + ctlCC.Values.Count + ctlBcc.Values.Count > 0;
                        if (!result)
                        {
                            tabControl1.SelectedTab = pageRecipients;
                            Utilities.ShowErrorDefault("At least one address is required for either To:, CC: or Bcc: addresses.");
                        }
                    }
                    // Covers a failed address check as well as the empty recipient count above.
                    if (!result)
                        tabControl1.SelectedTab = pageRecipients;
                }
                else
                    tabControl1.SelectedTab = pageServer;
            }
            else
                result = true;
            return result;
        }

        internal bool SendingEnabled
        {
            get { return chkSendEmail.Checked; }
        }

        internal void SendTestMessage()
        {
            if (ValidateInput())
            {
                // The finally block restores the cursor even if the send, the message box or the
                // logging throws.
                this.Cursor = Cursors.WaitCursor;
                try
                {
                    try
                    {
                        MailUtilities.SendPlainTextMessage(ctlSMTP.Config, ctlFrom.Emails, ctlTo.Emails, ctlCC.Emails, ctlBcc.Emails, "Test message from Nordemex Wokrbench", "This is a test message to verify the SMTP setup", null);
                        MessageBox.Show(TopLevelControl, "Test message was sent successfully. Please check the email.", "Test message sent", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    catch (Exception ex)
                    {
                        // Send errors are logged and shown here and not passed to the caller.
                        Utilities.Log.error(ex);
                        Utilities.ShowErrorDefault(ex.Message);
                    }
                }
                finally
                {
                    this.Cursor = Cursors.Default;
                }
            }
        }

        internal void AssignFrom(UnattendedCmdBase cmd)
        {
            ignoreChanges = true;
            try
            {
                // Sending counts as enabled only when mailConfig is present and not IsEmpty.
                // Otherwise the remaining controls keep their current values.
                chkSendEmail.Checked = cmd.mailConfig != null && !cmd.mailConfig.IsEmpty;
                if (cmd.mailConfig != null && !cmd.mailConfig.IsEmpty)
                {
                    ctlSMTP.Config = cmd.mailConfig;
                    ctlFrom.Email = cmd.mailFrom;
                    ctlTo.Email = cmd.mailTo;
                    ctlCC.Email = cmd.mailCC;
                    ctlBcc.Email = cmd.mailBcc;
                    edtSubject.Text = cmd.mailSubject;
                    // Both flags map to index 1 and success only maps to 2. Any other case,
                    // including neither flag, maps to 0, which AssignTo writes back as failure
                    // only.
                    if (cmd.EmailOnFailure && cmd.EmailOnSuccess)
                        cbxEvent.SelectedIndex = 1;
                    else if (cmd.EmailOnSuccess)
                        cbxEvent.SelectedIndex = 2;
                    else
                        cbxEvent.SelectedIndex = 0;
                    chkAttachOut.Checked = cmd.AttachStdOutToEmail;
                    chkAttachError.Checked = cmd.AttachStdErrToEmail;
                    chkAttachSQL.Checked = cmd.AttachSQLToEmail;
                    chkAttachCompress.Checked = cmd.AttachFilesAsZip;
                }
            }
            finally
            {
                // Inside finally so that a throwing setter cannot leave change notifications
                // switched off.
                ignoreChanges = false;
            }
        }

        internal void AssignTo(UnattendedCmdBase cmd)
        {
            // When validation fails, cmd is left unchanged.
            if (ValidateInput())
            {
                if (chkSendEmail.Checked)
                {
                    cmd.mailConfig = ctlSMTP.Config;
                    // From holds a single address, because the designer sets EnableMultiple to
                    // false for it.
                    cmd.mailFrom = ctlFrom.Email;
                    cmd.mailTo = ctlTo.Emails;
                    cmd.mailCC = ctlCC.Emails;
                    cmd.mailBcc = ctlBcc.Emails;
                    // Only trailing whitespace is removed; leading spaces are kept.
                    cmd.mailSubject = edtSubject.Text.TrimEnd();
                    switch (cbxEvent.SelectedIndex)
                    {
                        case 2:
                            cmd.EmailOnFailure = false;
                            cmd.EmailOnSuccess = true;
                            break;
                        case 1:
                            cmd.EmailOnFailure = true;
                            cmd.EmailOnSuccess = true;
                            break;
                        default:
                            cmd.EmailOnFailure = true;
                            cmd.EmailOnSuccess = false;
                            break;
                    }
                    cmd.AttachStdOutToEmail = chkAttachOut.Checked;
                    cmd.AttachStdErrToEmail = chkAttachError.Checked;
                    cmd.AttachSQLToEmail = chkAttachSQL.Checked;
                    cmd.AttachFilesAsZip = chkAttachCompress.Checked;
                }
                else
                    cmd.mailConfig = new MailServerConfig();
            }
        }
    }
}
