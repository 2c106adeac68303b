/*
 * A modal dialog for the SSH credentials of one server, built entirely in code. The constructor
 * puts the server into the caption and pre-fills the user ID, the password and the remember flag.
 * OK and Cancel close the form through their DialogResult values. After the dialog closes, the
 * caller reads the edited values from UserID, Password and RememberPassword.
 */
using System.Windows.Forms;

namespace Nordemex.MPP.Common
{
    /// <summary>
    /// Asks for the SSH user name and password of a server, and whether to remember the password.
    /// </summary>
    public class frmSSHLogin : Form
    {
        private readonly TextBox txtUserID = new TextBox();
        private readonly TextBox txtPassword = new TextBox { UseSystemPasswordChar = true };
        private readonly CheckBox chkRemember = new CheckBox { Text = "Remember password" };

        public frmSSHLogin(string server, string userID, string password, bool rememberPassword)
        {
            // A null server is formatted as empty text, which gives "SSH Login to ".
            Text = string.Format("SSH Login to {0}", server);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new System.Drawing.Size(320, 140);
            txtUserID.Text = userID;
            txtPassword.Text = password;
            chkRemember.Checked = rememberPassword;
            txtUserID.SetBounds(100, 12, 208, 20);
            txtPassword.SetBounds(100, 40, 208, 20);
            chkRemember.SetBounds(100, 68, 208, 20);
            // The button's DialogResult closes a form shown with ShowDialog without any handler;
            // no validation runs.
            var ok = new Button { Text = "OK", Left = 152, Top = 104, Width = 75, DialogResult = DialogResult.OK };
            var cancel = new Button { Text = "Cancel", Left = 233, Top = 104, Width = 75, DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] {
                new Label { Text = "User ID:", Left = 12, Top = 15, Width = 85 }, txtUserID,
                new Label { Text = "Password:", Left = 12, Top = 43, Width = 85 }, txtPassword,
                chkRemember, ok, cancel });
            // Enter presses OK and Escape presses Cancel.
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>
        /// Each of these properties reads its control when called, so it returns the user's final
        /// edit.
        /// </summary>
        public string UserID
        {
            get { return txtUserID.Text; }
        }

        public string Password
        {
            get { return txtPassword.Text; }
        }

        public bool RememberPassword
        {
            get { return chkRemember.Checked; }
        }
    }
}
