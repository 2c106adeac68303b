/*
 * A forum post editor control. The subject box and the rich text body hold bracketed text codes
 * and smiley codes. Toolbar buttons and Ctrl shortcuts wrap the body selection in those codes, and
 * the Body property converts between that editor text and HTML in both directions using patterns
 * and dictionaries from ForumUtils. The status and topic icon properties map between drop-down
 * selections and ForumUtils values, and IsTopic chooses which combo the integer Status reads or
 * writes. Post and Cancel clicks are forwarded as events to the host, and EmoticonsPath must be
 * set before Body is read or written for smiley conversion to take place.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using Nordemex.MPP.Workbench.Properties;
using System.Text.RegularExpressions;

namespace Nordemex.MPP.Workbench.Forums
{
    public partial class ctlEditTopic : UserControl
    {
        /// <summary>
        /// Rich text box that handles Ctrl+V and Shift+Insert itself, so a paste inserts only the
        /// clipboard's plain text at the selection.
        /// </summary>
        public class MyRichTextBox : RichTextBox
        {
            /// <summary>
            /// Replaces the selection with clipboard text only when the box is visible, enabled,
            /// editable and the clipboard holds non-empty text; any exception from the clipboard
            /// calls is swallowed.
            /// </summary>
            private void DoPaste()
            {
                try
                {
                    if (Visible && Enabled && !ReadOnly && Clipboard.ContainsText())
                    {
                        string clipTextData = Clipboard.GetText();

                        if (!string.IsNullOrEmpty(clipTextData))
                        {
                            this.SelectedText = clipTextData;

                            this.ScrollToCaret();
                        }
                    }
                }
                catch
                {

                }
            }

            protected override bool ProcessCmdKey(ref Message m, Keys keyData)
            {
                // Returning true marks the key as handled, so the base control does not run its
                // own paste as well; every other key goes to the base handler.
                if ((keyData == (Keys.V | Keys.Control)) || (keyData == (Keys.Insert | Keys.Shift)))
                {
                    DoPaste();

                    return true;
                }

                return base.ProcessCmdKey(ref m, keyData);
            }
        }

        public ctlEditTopic()
        {
            InitializeComponent();
            // Seeds the field from the designer's button state so AdjustLayout's CancelVisible
            // check agrees with what is shown until the setter is used.
            cancelVisible = btnCancel.Visible;

            ToolStripMenuItem mnu;
            // Adds one item per TopicIconNamesAndFiles key after the designer's "None" item; each
            // Tag holds the mapped value that the shared click handler passes to GetTopicImage,
            // while the None item has no Tag.
            foreach (var item in ForumUtils.TopicIconNamesAndFiles.Keys)
            {
                mnu = new ToolStripMenuItem(item);
                mnu.Tag = ForumUtils.TopicIconNamesAndFiles[item];
                mnu.Click += mnuTopicIconNone_Click;
                btnTopicIcon.DropDownItems.Add(mnu);
            }

            (mnuEmoticons.GetCurrentParent() as ToolStripDropDownMenu).ShowCheckMargin = false;
            (mnuEmoticons.GetCurrentParent() as ToolStripDropDownMenu).ShowImageMargin = false;

            // A clicked emoticon button inserts its text, the smiley code, into the body.
            this.mnuEmoticons.ButtonClicked += new EventHandler(this.mnuEmoticons_ButtonClicked);
            // Each created emoticon button gets a tooltip looked up by its text in
            // SmileyCodesAndNames; codes with no name get none.
            this.mnuEmoticons.ButtonCreated += (sender, e) =>
            {
                string ttip = string.Empty;
                ForumUtils.SmileyCodesAndNames.TryGetValue((sender as Button).Text, out ttip);
                if (!string.IsNullOrEmpty(ttip))
                {
                    toolTip1.SetToolTip(sender as System.Windows.Forms.Control, ttip);
                }
            };

            // If a host handles SubjectModfied, enabling Post is left to it; otherwise Post is
            // enabled only when both subject and body have content after trailing whitespace is
            // trimmed, so a subject of "   " leaves Post disabled.
            this.edtSubject.TextChanged += (sender, e) =>
            {
                if (SubjectModfied != null)
                {
                    SubjectModfied(sender, e);
                }
                else
                {
                    PostEnabled = (Subject.TrimEnd().Length > 0 && BodyRaw.TrimEnd().Length > 0);
                }
            };

            this.edtBody.TextChanged += (sender, e) =>
            {
                if (BodyModfied != null)
                {
                    BodyModfied(sender, e);
                }
                else
                {
                    PostEnabled = (Subject.TrimEnd().Length > 0 && BodyRaw.TrimEnd().Length > 0);
                }
            };
        }

        public event EventHandler SubjectModfied;
        public event EventHandler BodyModfied;

        public event EventHandler Post;
        public event EventHandler Cancel;

        public string EmoticonsPath { get; set; }

        /// <summary>
        /// True after the user edits either box; the Subject, BodyRaw and Body setters clear both
        /// flags, so text loaded in code does not count as an edit.
        /// </summary>
        public bool IsModified { get { return (edtBody.Modified || edtSubject.Modified); } }

        public void FocusBody()
        {
            Common.Utilities.FocusControl(edtBody);
        }

        public string Subject
        {
            get { return edtSubject.Text; }
            // Clearing Modified after assigning keeps loaded text from counting as a user edit,
            // though TextChanged still fires.
            set 
            {
                edtSubject.Text = value;
                edtSubject.Modified = false;
            }
        }

        // just the text codes without any conversion
        internal string BodyRaw
        {
            get { return edtBody.Text; }
            set 
            {
                edtBody.Text = value;
                edtBody.Modified = false;
            }
        }

        // similar to BodyRaw but will have HTML codes and smilies converted to images
        public string Body
        {
            // Converts in three passes: tokens matching TextCodesRegex swap square for angle
            // brackets ("[b]hi[/b]" becomes "<b>hi</b>"), smiley codes become image markup when
            // EmoticonsPath is set, then newlines become "<br />".
            get
            {
                string rtnVal = edtBody.Text;
                if (rtnVal.Length > 0)
                {
                    rtnVal = Regex.Replace(rtnVal, ForumUtils.TextCodesRegex, (match) =>
                        {
                            string tmpMatch = match.Value.Replace("[", "<").Replace("]", ">");
                            // Replacing every "quote" in the token also turns the closing
                            // "[/quote]" into "</blockquote>".
                            if (tmpMatch.IndexOf("quote", StringComparison.InvariantCultureIgnoreCase) > -1)
                            {
                                tmpMatch = Regex.Replace(tmpMatch, "quote", "blockquote", RegexOptions.IgnoreCase);
                            }

                            return tmpMatch;
                        }, RegexOptions.IgnoreCase);

                    if (!string.IsNullOrEmpty(EmoticonsPath))
                    {
                        rtnVal = Regex.Replace(rtnVal, ForumUtils.SmileyCodesRegex, (match) =>
                        {
                            string tmpMatch = match.Value;
                            string fileName = string.Empty;
                            // The lookup key is the lowercased match; a code with no file entry is
                            // left as typed.
                            ForumUtils.SmileyCodesAndFiles.TryGetValue(tmpMatch.ToLower(), out fileName);
                            if (!string.IsNullOrEmpty(fileName))
                            {
                                tmpMatch = string.Format(ForumUtils.FmtEmoticonImage[0], EmoticonsPath, fileName);
                            }

                            return tmpMatch;
                        }, RegexOptions.IgnoreCase);
                    }

                    // Replacing "\n" first and then dropping "\r" turns a Windows line end into
                    // one break: "a\r\nb" becomes "a\r<br />b", then "a<br />b".
                    rtnVal = rtnVal.Replace("\n", "<br />").Replace("\r", string.Empty);
                }

                return rtnVal;
            }
            set
            {
                // Reverses the getter: HTML tags become bracket codes, emoticon images under
                // EmoticonsPath become smiley codes, and LineBreaksRegex matches become
                // Environment.NewLine; an empty value skips every pass.
                string rtnVal = value;
                if (rtnVal.Length > 0)
                {
                    rtnVal = Regex.Replace(rtnVal, ForumUtils.HTMLCodesRegex, (match) =>
                    {
                        // Within each matched tag, angle brackets and the entities &#91; and &#93;
                        // all become square brackets.
                        string tmpMatch = match.Value.Replace("<", "[").Replace(">", "]").
                                                    Replace("&#91;", "[").Replace("&#93;", "]");
                        if (tmpMatch.IndexOf("quote", StringComparison.InvariantCultureIgnoreCase) > -1)
                        {
                            // "<blockquote>" becomes "[blockquote]" above and then "[quote]" here,
                            // matching the code the getter expands.
                            tmpMatch = Regex.Replace(tmpMatch, "blockquote", "quote", RegexOptions.IgnoreCase);
                        }

                        tmpMatch = Regex.Replace(tmpMatch, "&lt;", "[", RegexOptions.IgnoreCase);
                        tmpMatch = Regex.Replace(tmpMatch, "&gt;", "]", RegexOptions.IgnoreCase);

                        return tmpMatch;
                    }, RegexOptions.IgnoreCase);

                    if (!string.IsNullOrEmpty(EmoticonsPath))
                    {
                        rtnVal = Regex.Replace(rtnVal, ForumUtils.GetSmileyFilesRegex(EmoticonsPath), (match) =>
                                                                {
                                                                    string tmpMatch = match.Value;
                                                                    // An image is replaced only when its file name can
                                                                    // be extracted and SmileyFilesAndCodes maps it to a
                                                                    // non-empty code; otherwise the markup stays.
                                                                    string fileName = ForumUtils.ExtractEmoticonFileName(EmoticonsPath, tmpMatch);
                                                                    if (!string.IsNullOrEmpty(fileName))
                                                                    {
                                                                        string smileyCode = string.Empty;
                                                                        ForumUtils.SmileyFilesAndCodes.TryGetValue(fileName, out smileyCode);
                                                                        if (!string.IsNullOrEmpty(smileyCode))
                                                                        {
                                                                            tmpMatch = smileyCode;
                                                                        }
                                                                    }

                                                                    return tmpMatch;
                                                                }, RegexOptions.IgnoreCase);
                    }

                    rtnVal = Regex.Replace(rtnVal, ForumUtils.LineBreaksRegex, Environment.NewLine, RegexOptions.IgnoreCase);
                }

                edtBody.Text = rtnVal;
                edtBody.Modified = false;

                if (!string.IsNullOrEmpty(rtnVal))
                {
                    // After loading, the caret moves to the end and the box scrolls there so the
                    // last content is in view.
                    edtBody.SelectionStart = edtBody.TextLength;
                    edtBody.SelectionLength = 0;
                    edtBody.ScrollToCaret();
                }
            }
        }

        public ForumUtils.TopicStatus TopicStatus
        {
            get
            {
                // Indices follow the designer's item order None, Informative, Not Resolved,
                // Resolved; index -1 (no selection) falls to None, and reordering the items means
                // changing both switches.
                switch (cbxTopicStatus.SelectedIndex)
                {
                    case 1:
                        return ForumUtils.TopicStatus.Informative;
                    case 2:
                        return ForumUtils.TopicStatus.NotResolved;
                    case 3:
                        return ForumUtils.TopicStatus.Resolved;
                    default:
                        return ForumUtils.TopicStatus.None;
                }
            }

            set
            {
                switch (value)
                {
                    case ForumUtils.TopicStatus.Informative:
                        cbxTopicStatus.SelectedIndex = 1;
                        break;

                    case ForumUtils.TopicStatus.NotResolved:
                        cbxTopicStatus.SelectedIndex = 2;
                        break;

                    case ForumUtils.TopicStatus.Resolved:
                        cbxTopicStatus.SelectedIndex = 3;
                        break;

                    default:
                        cbxTopicStatus.SelectedIndex = 0;
                        break;
                }
            }
        }

        public ForumUtils.ReplyStatus ReplyStatus
        {
            get
            {
                // Indices follow the designer's order None, Answered; any other index, including
                // -1, reads as None.
                switch (cbxReplyStatus.SelectedIndex)
                {
                    case 1:
                        return ForumUtils.ReplyStatus.Answered;
                    default:
                        return ForumUtils.ReplyStatus.None;
                }
            }

            set
            {
                switch (value)
                {
                    case ForumUtils.ReplyStatus.Answered:
                        cbxReplyStatus.SelectedIndex = 1;
                        break;

                    default:
                        cbxReplyStatus.SelectedIndex = 0;
                        break;
                }
            }
        }

        public int Status
        {
            // The integer goes through a plain enum cast, so it must be a value of the enum
            // IsTopic selects; in the setter a value matching no named case selects index 0.
            get
            {
                if (!IsTopic)
                {
                    return (int)ReplyStatus;
                }

                return (int)TopicStatus;
            }

            set
            {
                if (IsTopic)
                {
                    TopicStatus = (ForumUtils.TopicStatus)value;
                }
                else
                {
                    ReplyStatus = (ForumUtils.ReplyStatus)value;
                }
            }
        }

        public string TopicIcon
        {
            // Returns the text of the first checked item in the icon drop-down, found through the
            // None item's parent, or an empty string when none is checked.
            get
            {
                ToolStripMenuItem mnu;
                ToolStripDropDown dropDown = mnuTopicIconNone.GetCurrentParent() as ToolStripDropDown;
                for (int i = 0; i < dropDown.Items.Count; i++)
                {
                    mnu = dropDown.Items[i] as ToolStripMenuItem;
                    if (mnu.Checked)
                    {
                        return mnu.Text;
                    }
                }

                return string.Empty;
            }

            set
            {
                // The loop below overwrites this flag, so a value matching no item text leaves
                // nothing checked and the button image unchanged.
                mnuTopicIconNone.Checked = true;
                ToolStripMenuItem mnu;
                ToolStripDropDown dropDown = mnuTopicIconNone.GetCurrentParent() as ToolStripDropDown;
                foreach (ToolStripItem item in dropDown.Items)
                {
                    mnu = item as ToolStripMenuItem;

                    // The comparison ignores case: "none" checks the "None" item and the button
                    // takes that item's Image.
                    mnu.Checked = (string.Compare(value, mnu.Text, true) == 0);
                    if (mnu.Checked)
                    {
                        btnTopicIcon.Image = mnu.Image;
                    }
                }
            }
        }

        /// <summary>
        /// Starts as a topic editor, so Status uses the topic combo until IsTopic is set to false.
        /// </summary>
        private bool isTopic = true;
        public bool IsTopic
        {
            get
            {
                return isTopic;
            }

            set
            {
                isTopic = value;
            }
        }

        public bool VerticalLayout
        {
            get { return (pnlButtons.Dock == DockStyle.Bottom); }
            // Docks the button panel at the bottom or right and sizes it to the Post button plus
            // 10 pixels before the buttons are repositioned.
            set
            {
                pnlButtons.Dock = value ? DockStyle.Bottom : DockStyle.Right;
                if (value)
                {
                    pnlButtons.Height = btnPostReply.Height + 10;
                }
                else
                {
                    pnlButtons.Width = btnPostReply.Width + 10;
                }

                AdjustLayout();
            }
        }

        private bool cancelVisible;
        public bool CancelVisible
        {
            get { return cancelVisible; }
            set
            {
                cancelVisible = value;
                btnCancel.Visible = value;
                AdjustLayout();
            }
        }

        public bool PostEnabled
        {
            get { return btnPostReply.Enabled; }
            set { btnPostReply.Enabled = value; }
        }

        public string PostButtonText
        {
            get { return btnPostReply.Text; }
            set { btnPostReply.Text = value; }
        }

        private void AdjustLayout()
        {
            // Puts the first button at the panel's bottom-right with a 5 pixel margin; for the
            // designer's 86x159 panel and 75x23 buttons in horizontal layout this gives (6,136).
            Point location = new Point(pnlButtons.Width - btnPostReply.Width - (VerticalLayout ? 0 : 5),
                                        pnlButtons.Height - btnPostReply.Height - (VerticalLayout ? 5 : 0));
            // A visible Cancel takes the corner and Post moves up by a button height plus 5 (to
            // (6,108) in the example above) or, in vertical layout, left by a button width plus 5.
            if (CancelVisible)
            {
                btnCancel.Location = location;
                if (VerticalLayout)
                {
                    location.X -= (btnPostReply.Width + 5);
                }
                else
                {
                    location.Y -= (btnPostReply.Height + 5);
                }
            }

            btnPostReply.Location = location;
            edtSubject.Left = Width - edtSubject.Width - (VerticalLayout ? 0 : 5);
        }

        private void btnPostReply_Click(object sender, EventArgs e)
        {
            if (Post != null)
            {
                Post(sender, e);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (Cancel != null)
            {
                Cancel(sender, e);
            }
        }

        public void SetEmoticons(Dictionary<string, Image> icons)
        {
            mnuEmoticons.Images = icons;
            // The emoticon drop-down is shown only for a non-empty dictionary; null hides it.
            btnEmoticons.Visible = (icons != null && icons.Count > 0);
        }

        public void SetTopicIcons(Dictionary<string, Image> icons)
        {
            ToolStripMenuItem mnu;
            ToolStripDropDown dropDown = mnuTopicIconNone.GetCurrentParent() as ToolStripDropDown;
            string topicNameKey;
            Image image;
            // Items are matched by lowercased text; unmatched items keep their image, but
            // TryGetValue resets the local to null, so a checked unmatched item leaves the button
            // with no image.
            foreach (ToolStripItem item in dropDown.Items)
            {
                mnu = item as ToolStripMenuItem;
                topicNameKey = mnu.Text.ToLower();
                image = null;
                if (icons.TryGetValue(topicNameKey, out image))
                {
                    mnu.Image = image;
                }

                if (mnu.Checked)
                {
                    btnTopicIcon.Image = image;
                }
            }
        }

        /// <summary>
        /// The button text is the smiley code, and assigning SelectedText replaces any selection
        /// with it.
        /// </summary>
        private void mnuEmoticons_ButtonClicked(object sender, EventArgs e)
        {
            if (sender != null && sender is Button)
            {
                string smileyCode = (sender as Button).Text;
                edtBody.SelectedText = smileyCode;
            }
        }

        private void InsertCode(string prefix, string suffix)
        {
            // Wraps the current selection, or nothing, in the prefix and suffix; after the
            // assignment the caret sits after the suffix.
            string val = string.Format("{0}{1}{2}", prefix, edtBody.SelectedText, suffix);

            edtBody.SelectedText = val;
            // Moving back by the suffix length puts the caret before the closing code: selecting
            // "hi" for bold gives "[b]hi[/b]" with the caret just after "hi", and with no
            // selection it lands between the tags.
            edtBody.SelectionStart = edtBody.SelectionStart - suffix.Length;
            edtBody.SelectionLength = 0;

            edtBody.ScrollToCaret();
        }

        private void btnBold_Click(object sender, EventArgs e)
        {
            InsertCode("[b]", "[/b]");
        }

        private void btnItalic_Click(object sender, EventArgs e)
        {
            InsertCode("[i]", "[/i]");
        }

        private void btnUnderline_Click(object sender, EventArgs e)
        {
            InsertCode("[u]", "[/u]");
        }

        private void btnQuote_Click(object sender, EventArgs e)
        {
            InsertCode("[quote]", "[/quote]");
        }

        private void btnCode_Click(object sender, EventArgs e)
        {
            InsertCode("[code]", "[/code]");
        }

        private void edtBody_KeyDown(object sender, KeyEventArgs e)
        {
            // Shortcuts go through PerformClick so keyboard and toolbar share the same InsertCode
            // path.
            if (e.Control)
            {
                switch (e.KeyCode)
                {
                    case Keys.B:
                        btnBold.PerformClick();
                        break;

                    case Keys.I:
                        btnItalic.PerformClick();
                        break;

                    case Keys.U:
                        btnUnderline.PerformClick();
                        break;

                    case Keys.Q:
                        btnQuote.PerformClick();
                        break;

                    case Keys.O:
                        btnCode.PerformClick();
                        break;
                }
            }
        }

        /// <summary>
        /// Shared by the None item and every icon item added in the constructor; the None item's
        /// Tag is null, and the button image comes from GetTopicImage while its string output is
        /// ignored.
        /// </summary>
        private void mnuTopicIconNone_Click(object sender, EventArgs e)
        {
            string topicKey = (sender as ToolStripItem).Tag as string;
            string voidStr = string.Empty;
            Image image = ForumUtils.GetTopicImage(topicKey, out voidStr);
            btnTopicIcon.Image = image;

            ToolStripMenuItem mnu;
            ToolStripDropDown dropDown = (sender as ToolStripMenuItem).GetCurrentParent() as ToolStripDropDown;
            for (int i = 0; i < dropDown.Items.Count; i++)
            {
                mnu = dropDown.Items[i] as ToolStripMenuItem;
                // Checks only the clicked item by reference, so exactly one icon stays checked for
                // the TopicIcon getter.
                mnu.Checked = object.ReferenceEquals(sender, mnu);
            }
        }
    }
}
