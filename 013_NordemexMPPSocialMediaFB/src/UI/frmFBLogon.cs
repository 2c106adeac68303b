// Stand-in for the Facebook sign-in dialog, which can't be had: a plain token entry. The user pastes a user ID
// and an access token (e.g. one the FQL stand-in in stubs/FacebookGraphStandIn accepts); no cookies are collected.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Nordemex.MPP.SocialMedia.UI.Frm
{
    public class frmFBLogon : Form
    {
        private readonly bool askAccessToken;
        private TextBox txtUserID = new TextBox();
        private TextBox txtAccessToken = new TextBox();
        private Button btnOK = new Button();
        private Button btnCancel = new Button();

        /// <param name="askAccessToken">true: OK needs an access token.</param>
        public frmFBLogon(bool askAccessToken)
        {
            this.askAccessToken = askAccessToken;
            InitializeComponent();
        }

        public string UserID { get { return txtUserID.Text.Trim(); } }

        public string AccessToken { get { return txtAccessToken.Text.Trim(); } }

        /// <summary>Cookies of the sign-in; a token entered by hand comes with none.</summary>
        public Dictionary<string, string> Cookies { get; } = new Dictionary<string, string>();

        private void InitializeComponent()
        {
            var lblUserID = new Label { Text = "&User ID:", Left = 12, Top = 15, Width = 90 };
            var lblAccessToken = new Label { Text = "&Access token:", Left = 12, Top = 45, Width = 90 };
            txtUserID.SetBounds(105, 12, 300, 20);
            txtAccessToken.SetBounds(105, 42, 300, 20);
            txtAccessToken.TextChanged += (s, e) => btnOK.Enabled = !askAccessToken || AccessToken.Length > 0;
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            btnOK.SetBounds(249, 75, 75, 23);
            btnOK.Enabled = !askAccessToken;
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(330, 75, 75, 23);
            Controls.AddRange(new Control[] { lblUserID, txtUserID, lblAccessToken, txtAccessToken, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(420, 110);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Facebook Access Token";
        }
    }
}
