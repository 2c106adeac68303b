/*
 * Lays out five labelled inputs in a column and maps them to and from a MailServerConfig. Every
 * input raises Modified. ValidateInput checks them in order and stops at the first problem.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Nordemex.MPP.Common;

namespace Nordemex.MPP.UI.Controls
{
    /// <summary>Edits a MailServerConfig: SMTP server, port, user, password and SSL.</summary>
    public class ctlSMTPConfig : UserControl
    {
        public event EventHandler Modified;

        private TextBox txtServer = new TextBox(), txtUser = new TextBox(), txtPassword = new TextBox { UseSystemPasswordChar = true };
        /// <summary>
        /// The range 1–65535 keeps the ushort cast in Config's getter within range.
        /// </summary>
        private NumericUpDown numPort = new NumericUpDown { Minimum = 1, Maximum = ushort.MaxValue, Value = MailServerConfig.DefaultPort };
        private CheckBox chkSSL = new CheckBox { Text = "Requires SSL", AutoSize = true };
        private ErrorProvider errors = new ErrorProvider();

        public ctlSMTPConfig()
        {
            int y = 8;
            // Rows are placed 28 pixels apart, starting at y=8: 8, 36, 64, 92 and 120.
            foreach (var pair in new[] { Tuple.Create("SMTP server:", (Control)txtServer), Tuple.Create("Port:", (Control)numPort), Tuple.Create("User:", (Control)txtUser), Tuple.Create("Password:", (Control)txtPassword), Tuple.Create(string.Empty, (Control)chkSSL) })
            {
                Controls.Add(new Label { Text = pair.Item1, AutoSize = true, Location = new Point(6, y + 3) });
                pair.Item2.Location = new Point(100, y);
                pair.Item2.Width = pair.Item2 is CheckBox ? 150 : 250;
                Controls.Add(pair.Item2);
                // Wired for every control, including the port box and checkbox, which also get
                // ValueChanged/CheckedChanged below.
                pair.Item2.TextChanged += OnModified;
                y += 28;
            }
            numPort.ValueChanged += OnModified;
            chkSSL.CheckedChanged += OnModified;
        }

        private void OnModified(object sender, EventArgs e)
        {
            if (Modified != null)
                Modified(this, EventArgs.Empty);
        }

        public MailServerConfig Config
        {
            get
            {
                // Each read builds a new object. Only the server name is trimmed; user and
                // password are kept as typed.
                return new MailServerConfig { Server = txtServer.Text.Trim(), Port = (ushort)numPort.Value, MailUser = txtUser.Text, MailPassword = txtPassword.Text, RequiresSSL = chkSSL.Checked };
            }
            set
            {
                // Null is shown as a default MailServerConfig.
                var c = value ?? new MailServerConfig();
                txtServer.Text = c.Server;
                // A port of 0 is shown as DefaultPort, because 0 is below the box's minimum of 1,
                // which NumericUpDown rejects with an exception.
                numPort.Value = c.Port == 0 ? MailServerConfig.DefaultPort : c.Port;
                txtUser.Text = c.MailUser;
                txtPassword.Text = c.MailPassword;
                chkSSL.Checked = c.RequiresSSL;
            }
        }

        /// <summary>A server name is needed; a password only makes sense with a user.</summary>
        public bool ValidateInput()
        {
            // Earlier error marks are cleared first. Only the first failing check is marked, and
            // false is returned at once.
            errors.Clear();
            if (txtServer.Text.Trim().Length == 0)
            {
                errors.SetError(txtServer, "Enter the SMTP server name");
                return false;
            }
            if (txtPassword.Text.Length > 0 && txtUser.Text.Trim().Length == 0)
            {
                errors.SetError(txtUser, "Enter the user name for the password");
                return false;
            }
            return true;
        }
    }
}
