using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Nordemex.MPP.Workbench.ImportWizard
{
    /// <summary>
    /// Hosts the import wizard's pages over one ImportOptions: the field delimiter or widths (when
    /// the source has them), the data range and the columns; then, with a connection string, the
    /// target table and the physical types, else the physical types and the output file. Next
    /// accepts a page only when it is valid; Finish accepts the last one and closes with OK.
    /// </summary>
    public class frmImportWizard : Form
    {
        private readonly List<IImportWizardControl> pages = new List<IImportWizardControl>();
        private readonly Label lblCaption = new Label { Dock = DockStyle.Top, Height = 30, TextAlign = ContentAlignment.MiddleLeft };
        private readonly Panel pnlPage = new Panel { Dock = DockStyle.Fill };
        private readonly Button btnBack = new Button { Name = "btnBack", Text = "< &Back" };
        private readonly Button btnNext = new Button { Name = "btnNext", Text = "&Next >" };
        private readonly Button btnFinish = new Button { Name = "btnFinish", Text = "&Finish" };
        private readonly Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
        private int current = -1;

        public frmImportWizard(ImportOptions options, string connectionString)
        {
            Options = options;
            Text = string.IsNullOrEmpty(connectionString) ? "Convert Data File" : "Import Data File";
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = ShowInTaskbar = false;
            ClientSize = new Size(640, 480);
            lblCaption.Font = new Font(Font, FontStyle.Bold);
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
            buttons.Controls.AddRange(new Control[] { btnCancel, btnFinish, btnNext, btnBack });
            Controls.Add(pnlPage);
            Controls.Add(lblCaption);
            Controls.Add(buttons);
            CancelButton = btnCancel;
            btnBack.Click += (s, e) => ShowPage(current - 1);
            btnNext.Click += (s, e) => { if (AcceptPage()) ShowPage(current + 1); };
            btnFinish.Click += (s, e) => { if (AcceptPage()) DialogResult = DialogResult.OK; };

            // The source columns are read again on every change that asks for a refresh (range,
            // delimiter, widths, encoding, header row). Subscribed before the pages, so they see the
            // new list.
            options.Changed += options_Changed;
            if (options.AllColumns == null)
                options.AllColumns = options.GetColumnsData();

            if (options.SupportsFieldDelimiter)
                pages.Add(new ctlDelimiter(options));
            if (options.SupportsFieldWidths)
                pages.Add(new ctlFieldWidths(options));
            pages.Add(new ctlRange(options));
            pages.Add(new ctlColumns(options));
            if (string.IsNullOrEmpty(connectionString))
            {
                pages.Add(new ctlPhysical(options, connectionString));
                pages.Add(new ctlOutput(options));
            }
            else
            {
                pages.Add(new ctlTargetTable(options, connectionString));
                pages.Add(new ctlPhysical(options, connectionString));
            }
            ShowPage(0);
        }

        public ImportOptions Options { get; private set; }

        private void options_Changed(object sender, ImportOptions.ChangedEventArgs e)
        {
            if (e.RefreshData)
                Options.AllColumns = Options.GetColumnsData();
        }

        private bool AcceptPage()
        {
            IImportWizardControl page = pages[current];
            if (!page.IsValid)
            {
                page.ShowValidationError();
                return false;
            }
            return page.AcceptChanges();
        }

        private void ShowPage(int index)
        {
            current = index;
            Control page = (Control)pages[index];
            pnlPage.Controls.Clear();
            page.Dock = DockStyle.Fill;
            pnlPage.Controls.Add(page);
            lblCaption.Text = " " + pages[index].Caption;
            btnBack.Enabled = index > 0;
            btnNext.Enabled = index < pages.Count - 1;
            btnFinish.Enabled = index == pages.Count - 1;
            AcceptButton = btnFinish.Enabled ? btnFinish : btnNext;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Options.Changed -= options_Changed;
                pnlPage.Controls.Clear();
                foreach (IImportWizardControl page in pages)
                    ((Control)page).Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
