/*
 * A modal login dialog that is built entirely in code. The constructor pre-fills the user name,
 * the password and the remember flag from its arguments. OK and Cancel close the form through
 * their DialogResult values, without any click handlers. After the dialog closes, the caller reads
 * the edited values back through the three properties.
 */
using System.Windows.Forms;

namespace Nordemex.MPP.Common
{
    /// <summary>
    /// Asks for a user name and password (for a web service or a proxy), and whether to remember the password.
    /// </summary>
    public class frmLogin : Form
    {
        private readonly TextBox txtLogin = new TextBox();
        /// <summary>
        /// Masks the typed characters with the system password character.
        /// </summary>
        private readonly TextBox txtPassword = new TextBox { UseSystemPasswordChar = true };
        private readonly CheckBox chkSave = new CheckBox { Text = "Remember password" };

        public frmLogin(string message, string login, string password, bool savePassword)
        {
            Text = "Login";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new System.Drawing.Size(360, 176);
            txtLogin.Text = login;
            txtPassword.Text = password;
            chkSave.Checked = savePassword;
            txtLogin.SetBounds(100, 48, 248, 20);
            txtPassword.SetBounds(100, 76, 248, 20);
            chkSave.SetBounds(100, 104, 248, 20);
            // A button with a DialogResult closes a form shown with ShowDialog as soon as it is
            // clicked, and that result becomes the dialog's return value.
            var ok = new Button { Text = "OK", Left = 192, Top = 140, Width = 75, DialogResult = DialogResult.OK };
            var cancel = new Button { Text = "Cancel", Left = 273, Top = 140, Width = 75, DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] {
                new Label { Text = message, Left = 12, Top = 8, Width = 336, Height = 34 },
                new Label { Text = "User ID:", Left = 12, Top = 51, Width = 85 }, txtLogin,
                new Label { Text = "Password:", Left = 12, Top = 79, Width = 85 }, txtPassword,
                chkSave, ok, cancel });
            // Enter presses OK and Escape presses Cancel.
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>
        /// Each of these properties reads its control when called, so it returns the user's final
        /// edit.
        /// </summary>
        public string Login
        {
            get { return txtLogin.Text; }
        }

        public string Password
        {
            get { return txtPassword.Text; }
        }

        public bool SavePassword
        {
            get { return chkSave.Checked; }
        }
    }
}
