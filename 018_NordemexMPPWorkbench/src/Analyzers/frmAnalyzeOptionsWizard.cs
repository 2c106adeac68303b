using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using static Nordemex.MPP.Common.SchemaEntities;

namespace Nordemex.MPP.Workbench.Analyzers
{
    /// <summary>
    /// The analyzer wizard: the tables to analyze, the checks and their thresholds, then a summary.
    /// Next is allowed only from a valid page; Finish (the last page) closes with OK and the choices in
    /// the options given to the constructor.
    /// </summary>
    public class frmAnalyzeOptionsWizard : Form
    {
        private readonly List<IAnalyzerWizardPage> pages = new List<IAnalyzerWizardPage>();
        private readonly Panel pnlPage = new Panel();
        private readonly Label lblCaption = new Label();
        private readonly Button btnBack = new Button();
        private readonly Button btnNext = new Button();
        private readonly Button btnCancel = new Button();
        private readonly AnalyzerOptions options;
        private int pageIndex = -1;

        public frmAnalyzeOptionsWizard(List<DBObjectInfo> tables, long selectedTableID, bool showSchema, string connectionString,
            AnalyzerOptions options, int startPage, AnalyzerCheckKind checkKind, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            this.options = options;
            Text = checkKind == AnalyzerCheckKind.SchemaAnalysis ? "Analyze Database" : "Analyze Table Data";
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new Size(640, 460);

            // sized as the form before its anchored buttons are placed
            Panel pnlButtons = new Panel { Dock = DockStyle.Bottom, Size = new Size(ClientSize.Width, 40) };
            btnBack.Text = "< Back";
            btnNext.Text = "Next >";
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnBack.Anchor = btnNext.Anchor = btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnCancel.Location = new Point(ClientSize.Width - 90, 8);
            btnNext.Location = new Point(ClientSize.Width - 180, 8);
            btnBack.Location = new Point(ClientSize.Width - 260, 8);
            btnBack.Click += delegate { ShowPage(pageIndex - 1); };
            btnNext.Click += btnNext_Click;
            pnlButtons.Controls.AddRange(new Control[] { btnBack, btnNext, btnCancel });
            CancelButton = btnCancel;
            lblCaption.Dock = DockStyle.Top;
            lblCaption.Height = 28;
            lblCaption.Font = new Font(Font.FontFamily, 10, FontStyle.Bold);
            lblCaption.TextAlign = ContentAlignment.MiddleLeft;
            pnlPage.Dock = DockStyle.Fill;
            Controls.Add(pnlPage);
            Controls.Add(lblCaption);
            Controls.Add(pnlButtons);

            AddPage(new ctlAnalyzerWizardSelectEntities(tables, selectedTableID, showSchema, options, checkKind, isLowerCaseSystem, isCaseSensitiveSystem));
            AddPage(new ctlAnalyzerWizardOptions(options, checkKind));
            AddPage(new ctlAnalyzerWizardSummary(connectionString, options, checkKind, isLowerCaseSystem, isCaseSensitiveSystem));
            ShowPage(Math.Max(0, Math.Min(startPage, pages.Count - 1)));
        }

        public AnalyzerOptions Options { get { return options; } }

        public int PageIndex { get { return pageIndex; } }

        private void AddPage(IAnalyzerWizardPage page)
        {
            Control ctl = (Control)page;
            ctl.Dock = DockStyle.Fill;
            ctl.Visible = false;
            pnlPage.Controls.Add(ctl);
            pages.Add(page);
        }

        /// <summary>Each page hears that it is hidden or shown (with the options) before its visibility changes.</summary>
        private void ShowPage(int index)
        {
            if (index < 0 || index >= pages.Count) return;
            if (pageIndex > -1)
            {
                pages[pageIndex].WizardControl_OnVisibilityChanging(this, new VisibilityChangingEventArgs(options, false));
                ((Control)pages[pageIndex]).Visible = false;
            }
            pageIndex = index;
            IAnalyzerWizardPage page = pages[index];
            page.WizardControl_OnVisibilityChanging(this, new VisibilityChangingEventArgs(options, true));
            ((Control)page).Visible = true;
            lblCaption.Text = page.Caption;
            btnBack.Enabled = index > 0;
            btnNext.Text = index == pages.Count - 1 ? "Finish" : "Next >";
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            IAnalyzerWizardPage page = pages[pageIndex];
            if (!page.IsValid)
            {
                page.ShowValidationError();
                return;
            }
            if (pageIndex == pages.Count - 1)
                DialogResult = DialogResult.OK;
            else
                ShowPage(pageIndex + 1);
        }
    }
}
