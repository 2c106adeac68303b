/*
 * Runs a page-by-page wizard around a DDL generator. The constructor collects up to four pages in
 * order, skipping any options page the generator does not supply. ShowPage swaps a page into the
 * central panel and enables Back, Next and Finish by position. Next moves on only when the current
 * page validates. Reaching the last page makes it regenerate from the selection page's choices,
 * and a failure there keeps the wizard on the page it was on. Finish builds DS and ForeignEntities
 * from the same choices. Pages, once created, are kept and reused until the form is disposed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using Nordemex.MPP.Data;
using VALRILIN.Generators.Base;

namespace Nordemex.MPP.Workbench.ForeignSystemsSupport
{
    /// <summary>
    /// Reverse-engineers a foreign database through a DDL generator: the generator's options page
    /// before the object list, the objects to take, its options page before scripting, then the
    /// generator's messages. Finish puts the selected objects, typed for the generator's target, into
    /// DS. In data-load mode only tables are offered.
    /// </summary>
    public class frmForeignDDLWizard : Form, IConversionWizard
    {
        private readonly BaseDDLGenerator generator;
        private readonly List<IDDLGeneratorWizardPage> pages = new List<IDDLGeneratorWizardPage>();
        private readonly ctlDDLSelectEntities selectPage;
        private readonly ctlDDLReadyToGo readyPage;
        private readonly Label lblCaption = new Label { Dock = DockStyle.Top, Height = 30, TextAlign = ContentAlignment.MiddleLeft };
        private readonly Panel pnlPage = new Panel { Dock = DockStyle.Fill };
        private readonly CheckBox chkUpper = new CheckBox { Name = "chkUpper", Text = "&Upper case names", AutoSize = true };
        private readonly CheckBox chkLower = new CheckBox { Name = "chkLower", Text = "&Lower case names", AutoSize = true };
        private readonly CheckBox chkWhitespaces = new CheckBox { Name = "chkWhitespaces", Text = "Replace &whitespaces", AutoSize = true, Checked = true };
        private readonly CheckBox chkPascal = new CheckBox { Name = "chkPascal", Text = "&PascalCase to under_scores", AutoSize = true };
        private readonly Button btnBack = new Button { Name = "btnBack", Text = "< &Back" };
        private readonly Button btnNext = new Button { Name = "btnNext", Text = "&Next >" };
        private readonly Button btnFinish = new Button { Name = "btnFinish", Text = "&Finish" };
        /// <summary>
        /// Index into pages of the page on show; -1 until the constructor's ShowPage(0).
        /// </summary>
        private int current = -1;

        public frmForeignDDLWizard(Form owner, BaseDDLGenerator generator, bool dataLoadMode)
        {
            this.generator = generator;
            Owner = owner;
            // Starts true, so the object list is marked for reading before the selection page's
            // first visit.
            RefreshObjectList = true;
            Text = string.Format("{0} - {1}", generator.Title, dataLoadMode ? "Transfer Tables" : "Generate DDL");
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = ShowInTaskbar = false;
            ClientSize = new Size(620, 480);
            lblCaption.Font = new Font(Font, FontStyle.Bold);
            var options = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 28 };
            options.Controls.AddRange(new Control[] { chkWhitespaces, chkPascal, chkUpper, chkLower });
            // Upper and lower case names exclude each other: checking one clears the other, while
            // both may be left clear.
            chkUpper.CheckedChanged += (s, e) => { if (chkUpper.Checked) chkLower.Checked = false; };
            chkLower.CheckedChanged += (s, e) => { if (chkLower.Checked) chkUpper.Checked = false; };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
            var btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            buttons.Controls.AddRange(new Control[] { btnCancel, btnFinish, btnNext, btnBack });
            // The fill panel is added first and the button row last, because docking is laid out
            // from the last-added control backwards. The buttons take the very bottom, the naming
            // options sit above them, the caption takes the top and the page panel fills the rest.
            Controls.Add(pnlPage);
            Controls.Add(lblCaption);
            Controls.Add(options);
            Controls.Add(buttons);
            CancelButton = btnCancel;
            // Back skips validation, so the user can return from a page that is not yet valid.
            btnBack.Click += (s, e) => ShowPage(current - 1);
            btnNext.Click += (s, e) => { if (AcceptPage()) ShowPage(current + 1); };
            btnFinish.Click += btnFinish_Click;

            // The generator may return null for either options page, and AddPage drops it. The
            // list therefore holds two to four pages, so positions are read from the list and
            // never assumed as fixed indices.
            AddPage(generator.GetOptionsControl(this, GeneratorWizardStage.BeforeRetrievingObjectList));
            selectPage = new ctlDDLSelectEntities(this, generator);
            if (dataLoadMode)
                selectPage.DisplayObjects(new List<NodeKind> { NodeKind.Table });
            AddPage(selectPage);
            AddPage(generator.GetOptionsControl(this, GeneratorWizardStage.BeforeGenerating));
            readyPage = new ctlDDLReadyToGo(generator);
            readyPage.DataLoadMode = dataLoadMode;
            AddPage(readyPage);
            ShowPage(0);
        }

        /// <summary>
        /// Set by an options page when its choices change the object list; the selection page then reads it again.
        /// </summary>
        public bool RefreshObjectList { get; set; }

        /// <summary>
        /// The selected objects after Finish.
        /// </summary>
        public DBSchemaDataSet DS { get; private set; }

        /// <summary>
        /// The selected objects after Finish as the generator scripted them (partitions, indexes, checks of the source).
        /// </summary>
        public Dictionary<TargetObjectType, ScriptableEntityList> ForeignEntities { get; private set; }

        /// <summary>
        /// The target's own provider, when the caller knows it; the data set is then typed for it.
        /// </summary>
        public DatabaseUtils.DataProviderType TargetProviderType { get; set; }

        public bool GenerateUpperCase { get { return chkUpper.Checked; } }
        public bool GenerateLowerCase { get { return chkLower.Checked; } }
        public bool ReplaceWhitespaces { get { return chkWhitespaces.Checked; } }
        public bool PascalToUnderscores { get { return chkPascal.Checked; } }

        private void AddPage(IDDLGeneratorWizardPage page)
        {
            if (page != null)
                pages.Add(page);
        }

        private bool AcceptPage()
        {
            // An invalid page shows its own error, and the false result keeps Next from moving on.
            if (!pages[current].IsValid)
            {
                pages[current].ShowValidationError();
                return false;
            }
            return true;
        }

        private void ShowPage(int index)
        {
            // The ready page is regenerated on every entry, not only the first, so going back and
            // changing the selection is reflected.
            if (pages[index] == readyPage)
            {
                // The objects are read in full on the way to the last page.
                Cursor = Cursors.WaitCursor;
                try
                {
                    readyPage.Regenerate(selectPage.SelectedEntityTypes, selectPage.AllEntities, selectPage.SelectedEntities);
                }
                catch (Exception ex)
                {
                    Utilities.Log.error(ex);
                    Utilities.ShowErrorDefault(ex.Message);
                    // Returning before current changes leaves the previous page shown and the
                    // buttons as they were.
                    return;
                }
                finally
                {
                    Cursor = Cursors.Default;
                }
            }
            current = index;
            Control page = (Control)pages[index];
            // Clear detaches the old page without disposing it, so Back can show it again with its
            // state intact. For the same reason Dispose below frees all the pages.
            pnlPage.Controls.Clear();
            page.Dock = DockStyle.Fill;
            pnlPage.Controls.Add(page);
            lblCaption.Text = " " + pages[index].Caption.Trim();
            btnBack.Enabled = index > 0;
            // Next is off on the last page and Finish is on only there; Enter then presses
            // whichever of the two is enabled.
            btnNext.Enabled = index < pages.Count - 1;
            btnFinish.Enabled = index == pages.Count - 1;
            AcceptButton = btnFinish.Enabled ? btnFinish : btnNext;
        }

        private void btnFinish_Click(object sender, EventArgs e)
        {
            try
            {
                List<TargetObjectType> types = selectPage.SelectedEntityTypes;
                Dictionary<TargetObjectType, ScriptableEntityList> selected = readyPage.GetSelectedEntities(types, selectPage.AllEntities, selectPage.SelectedEntities);
                // A type the user did not pick yields null, rather than a missing-key exception,
                // when passed on below.
                Func<TargetObjectType, ScriptableEntityList> list = t => selected.ContainsKey(t) ? selected[t] : null;
                // The data set is typed for the target: its own provider, else a native provider of the generator's target kind first.
                DatabaseUtils.DataProviderType providerType = TargetProviderType != DatabaseUtils.DataProviderType.None ? TargetProviderType : Enum.GetValues(typeof(DatabaseUtils.DataProviderType)).Cast<DatabaseUtils.DataProviderType>()
                    .Where(p => p != DatabaseUtils.DataProviderType.None && GeneratorUtils.ProviderTypeToTargetDBType(p) == generator.TargetDB)
                    .OrderBy(p => p.ToString().EndsWith("Native") ? 0 : 1).FirstOrDefault();
                // When TargetProviderType is None, providerType is the first matching value after
                // names ending in Native are sorted ahead. OrderBy keeps enum order among equals,
                // so matches XODBC then XNative give XNative.
                DBSchemaDataSet ds = DBSchemaDataSet.CreateInstance(providerType);
                ds.AssignFromForeignDataEntities(list(TargetObjectType.Table), list(TargetObjectType.View), list(TargetObjectType.MaterializedView),
                    list(TargetObjectType.Sequence), list(TargetObjectType.Synonym));
                // DS and ForeignEntities are set only after the data set is filled, so a failure
                // leaves both as they were and the dialog open for another try.
                DS = ds;
                ForeignEntities = selected;
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                Utilities.Log.error(ex);
                Utilities.ShowErrorDefault(ex.Message);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Pages not currently in pnlPage are no longer children of the form, so the base
            // disposal would miss them. Clearing the panel first and then disposing each page
            // releases every one.
            if (disposing)
            {
                pnlPage.Controls.Clear();
                foreach (IDDLGeneratorWizardPage page in pages)
                    ((Control)page).Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
