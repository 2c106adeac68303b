using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using Nordemex.MPP.Common;
using Nordemex.MPP.Data;

namespace Nordemex.MPP.UI.Controls
{
    /// <summary>
    /// Let user enter a email address, or a list of email address, one per line
    /// </summary>
    public partial class ctlEnterEmail : UserControl
    {
        /// <summary>
        /// Starts true so TextChanged events raised while InitializeComponent builds the control do
        /// not fire Modified. The constructor clears it afterwards.
        /// </summary>
        private bool ignoreChanges = true;   // Avoid changed event
        public ctlEnterEmail()
        {
            InitializeComponent();
            this.ignoreChanges = false;
        }

        /// <summary>
        /// This is Label on the left side
        /// </summary>
        public string Prompt
        {
            get { return lblPrompt.Text; }
            // Trailing colons are stripped before one is added, so "Name", "Name:" and "Name::"
            // all show "Name:". Null shows ":".
            set { lblPrompt.Text = string.Format("{0}:", value == null ? string.Empty : value.TrimEnd(':')); }
        }

        /// <summary>
        /// Fire this event whenever any action on this control 
        /// that changes the property content. Host application 
        /// may use this event to change the state of control(s)
        /// </summary>
        public event EventHandler Modified;
        protected void OnModified()
        {
            if (Modified != null && !ignoreChanges) Modified(this, EventArgs.Empty);
        }

        /// <summary>
        /// Set this property to allow multiple recipients on separate lines
        /// </summary>
        public bool EnableMultiple
        {
            get { return edtEmail.Multiline; }
            set
            {
                edtEmail.Multiline = value;
                lblHint.Visible = value;

                // make the control grow vertically
                if (value)
                {
                    // Fills from the box top to the control bottom, less 2 pixels. At the designer
                    // height of 55 and Top 1 that gives 52. The Bottom anchor then lets it grow
                    // with the control.
                    edtEmail.Height = this.Height - edtEmail.Top - 2;
                    edtEmail.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                }
                else
                    edtEmail.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            }
        }

        /// <summary>
        /// Get raw lines from the memo, with Cruft removed but no address checking
        /// </summary>
        public List<string> RawValues
        {
            get
            {
                List<string> result = null;
                // Returns null, not an empty list, when the box holds only whitespace. Each line
                // is trimmed and blank lines are skipped.
                if (edtEmail.Text.Trim().Length > 0)
                {
                    result = new List<string>();
                    foreach (var item in edtEmail.Lines)
                        if (!string.IsNullOrEmpty(item.Trim()))
                            result.Add(item.Trim());
                }
                return result;
            }
        }

        /// <summary>
        /// Get valid email address (and good format) in the memo as a list of strings
        /// </summary>
        public List<string> Values
        {
            get
            {
                // Never null. Entries with a bad format are dropped silently, so call
                // ValidateEmails first to report them to the user.
                var result = new List<string>();
                var rawValues = RawValues;
                if (rawValues != null)
                    rawValues.ForEach(s => { if (MailUtilities.IsValidEmail(s)) result.Add(s); });
                return result;
            }
            set
            {
                // Loading content from code must not look like a user edit. Only typing in the box
                // raises Modified.
                this.ignoreChanges = true;
                if (value != null && value.Count > 0)
                    edtEmail.Lines = value.ToArray();
                else
                    edtEmail.Text = string.Empty;
                this.ignoreChanges = false;
            }
        }

        /// <summary>
        /// get verified email address(es) as a string.
        /// if this control does not allow multiline, then it is one address only,
        /// but multiple addresses are supported too.
        /// </summary>
        public string Emails
        {
            get
            {
                var values = this.Values;       // Get values
                // For two valid entries "a" and "b" the result is "a;b". With none it is an empty
                // string.
                if (values != null && values.Count > 0)
                    return string.Join(";", values.ToArray());
                else
                    return string.Empty;
            }
        }

        /// <summary>
        /// Original content in memo
        /// </summary>
        public string Email
        {
            get { return edtEmail.Text.Trim(); }
            set
            {
                // Same suppression as in the Values setter. Modified is raised only for user
                // edits.
                this.ignoreChanges = true;
                var emails = MailUtilities.ParseRecipients(value);
                if (EnableMultiple)
                    if (emails == null) edtEmail.Text = string.Empty;
                    else edtEmail.Lines = emails.ToArray();
                else
                    edtEmail.Text = emails == null || emails.Count == 0 ? string.Empty : emails[0];
                this.ignoreChanges = false;
            }
        }

        private void edtEmail_TextChanged(object sender, EventArgs e)
        {
            OnModified();
        }

        public bool AllowEmpty { get; set; }

        /// <summary>
        /// Call this method to see if the entry is a valid email address.
        /// 
        /// User of this control should call this method
        /// before reading the data out of this control.
        /// </summary>
        public bool ValidateEmails()
        {
            bool result = false;
            try
            {
                // Only one empty one when single line, only one entry allowed
                var items = RawValues;
                if (items == null || items.Count == 0)
                {
                    // An empty entry passes only when AllowEmpty is set. Otherwise it is reported
                    // like a bad address.
                    result = AllowEmpty; // allow empty address to be saved
                    if (!result) throw new AppException("Please specify a email address.");
                }
                else
                {
                    StringBuilder sb = new StringBuilder();
                    // Each invalid entry goes on its own line after the message text.
                    items.ForEach(email =>
                        { if (!MailUtilities.IsValidEmail(email)) sb.AppendLine().Append(email); });

                    if (sb.Length > 0)  // report email with bad format
                        throw new AppException(string.Format("Please specify valid email address(es). The following is invalid:{0}", sb));
                }

                result = true;
            }
            catch (Exception ex)
            {
                Utilities.FocusControl(edtEmail);
                Utilities.ShowErrorDefault(ex.Message);
            }

            return result;
        }
    }
}
