/*
 * Runs one reused Find/Replace window for all SQL editors, plus a static Find Again that needs no
 * window. ShowFind and ShowReplace go through Open, which creates the window when absent or
 * disposed, points it at an editor and shows or hides the replace controls. Each search first
 * stores the text and options in static fields via Remember, so FindAgain and HasTextToSearch see
 * them even after the window is hidden. All editing is done through SQLEditor helpers on Target.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Nordemex.MPP.UI
{
    /// <summary>
    /// The one Find/Replace window shared by every SQL editor. It works on TheEdit (the editor
    /// that last got focus) or the editor it was opened for, and remembers the last search so
    /// Find Again can repeat it without the window.
    /// </summary>
    public class frmFind : Form
    {
        /// <summary>
        /// Created on first use and kept; a user close only hides it, so it is created again only
        /// after disposal.
        /// </summary>
        private static frmFind instance;
        /// <summary>
        /// Static so the last search outlives the window and is shared by all editors.
        /// </summary>
        private static string lastText = string.Empty;
        private static RichTextBoxFinds lastOptions = RichTextBoxFinds.None;

        /// <summary>
        /// Set from outside; when not null it takes precedence over the editor the window was
        /// opened for.
        /// </summary>
        public static Control TheEdit { get; set; }
        /// <summary>
        /// Static event, raised whenever the window becomes hidden.
        /// </summary>
        public static event EventHandler Hidden;

        private Control edit;
        private TextBox txtFind = new TextBox { Name = "txtFind", Location = new Point(90, 10), Width = 230 };
        private TextBox txtReplace = new TextBox { Name = "txtReplace", Location = new Point(90, 38), Width = 230 };
        private Label lblReplace = new Label { Text = "Replace with:", AutoSize = true, Location = new Point(8, 41) };
        private CheckBox chkCase = new CheckBox { Name = "chkCase", Text = "Match case", AutoSize = true, Location = new Point(10, 70) };
        private CheckBox chkWord = new CheckBox { Name = "chkWord", Text = "Whole word", AutoSize = true, Location = new Point(110, 70) };
        private CheckBox chkUp = new CheckBox { Name = "chkUp", Text = "Search up", AutoSize = true, Location = new Point(210, 70) };
        private Button btnFind = new Button { Name = "btnFind", Text = "Find Next", Location = new Point(330, 8), Width = 90 };
        private Button btnReplace = new Button { Name = "btnReplace", Text = "Replace", Location = new Point(330, 36), Width = 90 };
        private Button btnReplaceAll = new Button { Name = "btnReplaceAll", Text = "Replace All", Location = new Point(330, 64), Width = 90 };
        private Button btnClose = new Button { Text = "Close", Location = new Point(330, 92), Width = 90 };

        private frmFind()
        {
            Text = "Find";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(430, 124);
            Controls.Add(new Label { Text = "Find what:", AutoSize = true, Location = new Point(8, 13) });
            Controls.AddRange(new Control[] { txtFind, lblReplace, txtReplace, chkCase, chkWord, chkUp, btnFind, btnReplace, btnReplaceAll, btnClose });
            AcceptButton = btnFind;
            CancelButton = btnClose;
            btnFind.Click += delegate { Find(false); };
            btnReplace.Click += delegate { Find(true); };
            btnReplaceAll.Click += delegate { ReplaceAll(); };
            btnClose.Click += delegate { Hide(); };
        }

        public static bool HasTextToSearch
        {
            get { return !string.IsNullOrEmpty(lastText); }
        }

        public static void ShowFind(IWin32Window owner, Control edit)
        {
            Open(owner, edit, false);
        }

        public static void ShowReplace(IWin32Window owner, Control edit)
        {
            Open(owner, edit, true);
        }

        /// <summary>Repeats the last search in edit; with nothing searched yet it opens the window.</summary>
        public static void FindAgain(IWin32Window owner, Control edit)
        {
            // Uses the stored options rather than the checkboxes' current state, and the edit
            // given here rather than Target.
            if (HasTextToSearch)
                SQLEditor.FindReplace(edit, lastText, true, string.Empty, lastOptions, false);
            else
                ShowFind(owner, edit);
        }

        private static void Open(IWin32Window owner, Control edit, bool replace)
        {
            if (instance == null || instance.IsDisposed)
                instance = new frmFind();
            instance.edit = edit;
            instance.Text = replace ? "Replace" : "Find";
            // One window serves both modes; Find mode hides the replace row and buttons.
            instance.lblReplace.Visible = instance.txtReplace.Visible = instance.btnReplace.Visible = instance.btnReplaceAll.Visible = replace;
            // A one-line selection is what the user wants to find.
            string sel = SQLEditor.GetSelectionLength(edit) > 0 ? SQLEditor.GetSelectionOrText(edit, false) : string.Empty;
            // A selection spanning lines is ignored and the last search text is shown instead.
            instance.txtFind.Text = (sel.Length > 0 && sel.IndexOf('\n') < 0) ? sel : lastText;
            // Show is called only for a hidden window; a visible one is just brought to the front.
            if (!instance.Visible)
                instance.Show(owner);
            instance.Activate();
            instance.txtFind.Focus();
        }

        private Control Target
        {
            get { return TheEdit ?? edit; }
        }

        private void Remember()
        {
            lastText = txtFind.Text;
            // Maps the three checkboxes onto RichTextBoxFinds flags; for example, Match case with
            // Search up gives MatchCase | Reverse.
            lastOptions = (chkCase.Checked ? RichTextBoxFinds.MatchCase : 0) | (chkWord.Checked ? RichTextBoxFinds.WholeWord : 0) | (chkUp.Checked ? RichTextBoxFinds.Reverse : 0);
        }

        private int Find(bool replace)
        {
            Remember();
            // Returns -1 with no editor or an empty search text.
            if (Target == null || lastText.Length == 0)
                return -1;
            // Replace acts on the current match; without one it finds the next first.
            if (replace && string.Equals(SQLEditor.GetSelectionOrText(Target, false), lastText, (lastOptions & RichTextBoxFinds.MatchCase) != 0 ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase)
                && SQLEditor.GetSelectionLength(Target) > 0)
            {
                // The match test takes its case sensitivity from Match case: when searching "abc"
                // with it off, a selected "ABC" is replaced; the start of the replaced text is
                // returned.
                SQLEditor.ReplaceSelection(Target, txtReplace.Text);
                return SQLEditor.GetSelectionStart(Target);
            }
            // Otherwise the search goes to SQLEditor.FindReplace and its result is returned.
            return SQLEditor.FindReplace(Target, lastText, Visible, txtReplace.Text, lastOptions, false);
        }

        /// <summary>Replaces every occurrence from the top of the text and returns how many there were.</summary>
        public int ReplaceAll()
        {
            Remember();
            int count = 0;
            if (Target == null || lastText.Length == 0)
                return 0;
            // Reverse is removed so the sweep runs forward from offset 0, which the next two calls
            // set.
            RichTextBoxFinds options = lastOptions & ~RichTextBoxFinds.Reverse;
            SQLEditor.SetSelectionStart(Target, 0);
            SQLEditor.SetSelectionLength(Target, 0);
            // Each call returning a position above -1 counts once; the loop ends at the first -1.
            while (SQLEditor.FindReplace(Target, lastText, false, txtReplace.Text, options, true) > -1)
                count++;
            // The count is shown only while the window is visible, but it is returned either way.
            if (Visible)
                MessageBox.Show(this, string.Format("{0} occurrence(s) replaced.", count), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            return count;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (e.CloseReason == CloseReason.UserClosing)
            {
                // Only a user close becomes a hide, keeping the instance and its fields; other
                // close reasons, such as the owner closing, close it for real.
                e.Cancel = true;
                Hide();
            }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (!Visible && Hidden != null)
                Hidden(this, EventArgs.Empty);
        }
    }
}
