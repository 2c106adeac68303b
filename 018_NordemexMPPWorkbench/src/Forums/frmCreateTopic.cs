/*
 * A dialog for writing or editing a forum topic or reply, which wraps a ctlEditTopic editor and
 * exposes its fields as properties. The constructor loads the initial content and records the
 * starting status and icon. The Post handler closes the dialog with OK only when something changed
 * and both subject and body have text. Otherwise it keeps the dialog open, or asks whether to
 * cancel.
 */
namespace Nordemex.MPP.Workbench.Forums
{
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class frmCreateTopic : Form
    {
        /// <summary>
        /// Starting values, compared in the Post handler so that a change of status or icon alone
        /// counts as a modification.
        /// </summary>
        int originalStatus = (int) ForumUtils.TopicStatus.None;
        string originalIcon = string.Empty;

        public frmCreateTopic(string forumName, string subject, string body,
            Dictionary<string, Image> emoticons, string emoticonsPath,
            Dictionary<string, Image> topicIcons,
            string title, bool isNewContent, bool isTopic, int status, string topicIcon)
        {
            // Must run first, because it creates ctlEditTopic1, which every following line uses.
            this.InitializeComponent();
            this.originalStatus = status;
            this.originalIcon = topicIcon;
            // Lets Esc trigger the editor's cancel button.
            this.CancelButton = ctlEditTopic1.btnCancel;
            this.lblForum.Text = forumName;
            this.ctlEditTopic1.Body = body;
            this.ctlEditTopic1.Subject = subject;
            this.ctlEditTopic1.SetEmoticons(emoticons);
            this.ctlEditTopic1.EmoticonsPath = emoticonsPath;
            this.ctlEditTopic1.SetTopicIcons(topicIcons);
            if (!string.IsNullOrEmpty(title))
                this.Text = title;
            // Existing content gets a '&Post' button instead of the designer's 'C&reate'.
            if (!isNewContent)
                ctlEditTopic1.PostButtonText = "&Post";
            IsTopic = isTopic;
            Status = status;
            if (isTopic)
                TopicIcon = topicIcon;
        }

        private void ctlEditTopic1_BodyModfied(object sender, System.EventArgs e)
        {
            // TrimEnd(null) strips trailing whitespace, so a subject or body made only of spaces
            // leaves Post disabled.
            ctlEditTopic1.PostEnabled = Subject.TrimEnd(null).Length > 0 && ctlEditTopic1.BodyRaw.TrimEnd(null).Length > 0;
        }

        private void ctlEditTopic1_SubjectModfied(object sender, System.EventArgs e)
        {
            ctlEditTopic1.PostEnabled = Subject.TrimEnd(null).Length > 0 && ctlEditTopic1.BodyRaw.TrimEnd(null).Length > 0;
        }

        public string Subject
        {
            get { return ctlEditTopic1.Subject; }
            set { ctlEditTopic1.Subject = value; }
        }

        public string TopicIcon
        {
            get { return ctlEditTopic1.TopicIcon; }
            set { ctlEditTopic1.TopicIcon = value; }
        }

        public int Status
        {
            get { return ctlEditTopic1.Status; }
            set { ctlEditTopic1.Status = value; }
        }

        public bool IsTopic
        {
            get { return ctlEditTopic1.IsTopic; }
            set { ctlEditTopic1.IsTopic = value; }
        }

        public string Body
        {
            get { return ctlEditTopic1.Body; }
            set { ctlEditTopic1.Body = value; }
        }

        private void ctlEditTopic1_Post(object sender, System.EventArgs e)
        {
            // Reset first, so the modal form stays open unless a branch below sets OK or Cancel.
            DialogResult = DialogResult.None;
            if (ctlEditTopic1.IsModified || originalStatus != Status || originalIcon != TopicIcon)
            {
                // A change with a blank subject or body leaves the dialog open without any
                // message.
                if (Subject.TrimEnd(null).Length > 0 && ctlEditTopic1.BodyRaw.TrimEnd(null).Length > 0)
                {
                    DialogResult = DialogResult.OK;
                }
            }
            else if (System.Windows.Forms.MessageBox.Show(this, "The content has not been modified. Would you like to cancel editing?", "Content Not Modified", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
            {
                // Answering No leaves DialogResult at None, so the editor stays open.
                DialogResult = DialogResult.Cancel;
            }
        }

        private void frmCreateTopic_Shown(object sender, System.EventArgs e)
        {
            // The body gets focus only when it already holds text, as when editing existing
            // content.
            if (!string.IsNullOrEmpty(ctlEditTopic1.BodyRaw))
                ctlEditTopic1.FocusBody();
        }
    }
}
