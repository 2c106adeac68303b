/*
 * Wizard page that lists the given tables as checkable rows and keeps the shared
 * AnalyzerOptions.TablesToCheck in step with what is checked. Each row's Tag holds its
 * DBObjectInfo, which ItemChecked passes to AddTable or RemoveTable. The All, None and Invert
 * buttons only change Checked and rely on that event to update the list. IsValid holds the wizard
 * back while no row is checked.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using static Nordemex.MPP.Common.SchemaEntities;

namespace Nordemex.MPP.Workbench.Analyzers
{
    public partial class ctlAnalyzerWizardSelectEntities : UserControl, IAnalyzerWizardPage
    {
        private AnalyzerOptions options;

        /// <summary>
        /// Clears the shared TablesToCheck first and adds the tables checked here (ItemChecked does not
        /// fire for items added already checked on every platform; AddTable skips repeats). A negative tableToSelectID checks every table, otherwise only
        /// the table with that ID is checked.
        /// </summary>
        public ctlAnalyzerWizardSelectEntities(List<DBObjectInfo> tables, long tableToSelectID, bool showSchema, 
            AnalyzerOptions options, AnalyzerCheckKind checkKind,
            bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            InitializeComponent();
            this.checkKind = checkKind;
            this.options = options;
            this.options.TablesToCheck.Clear();
            if (tables != null)
            {
                foreach (DBObjectInfo dbOi in tables)
                {
                    // Row text comes from FormatName with the schema and case flags. The list
                    // sorts rows ascending by that text, so row order can differ from the order of
                    // tables.
                    ListViewItem lvi = new ListViewItem(dbOi.FormatName(showSchema, false, isLowerCaseSystem, isCaseSensitiveSystem));
                    lvi.Checked = tableToSelectID < 0 || dbOi.ID == tableToSelectID;
                    lvi.Tag = dbOi;
                    lvxEntities.Items.Add(lvi);
                    if (lvi.Checked) options.AddTable(dbOi);
                }
            }
        }

        private AnalyzerCheckKind checkKind = AnalyzerCheckKind.None;

        #region IAnalyzerWizardPage Members

        public bool IsValid
        {
            get { return lvxEntities.CheckedItems.Count > 0; }
        }

        public void ShowValidationError()
        {
            MessageBox.Show(TopLevelControl, "Please select at least one entity to be checked.", "Nothing to do", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public string Caption { get { return " Select Entities to Analyze "; } }

        private void btnAll_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem lvi in lvxEntities.Items)
            {
                lvi.Checked = true;
            }
        }

        private void btnNone_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem lvi in lvxEntities.Items)
            {
                lvi.Checked = false;
            }
        }

        /// <summary>
        /// Flips each row in turn, so checked, unchecked, checked becomes unchecked, checked,
        /// unchecked. Each flip raises ItemChecked and updates TablesToCheck.
        /// </summary>
        private void btnInvert_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem lvi in lvxEntities.Items)
            {
                lvi.Checked = !lvi.Checked;
            }
        }

        /// <summary>
        /// Adds or removes by the table's ID, so re-checking a row already listed adds nothing and
        /// unchecking removes its single entry.
        /// </summary>
        private void lvxEntities_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (e.Item.Checked)
                options.AddTable(e.Item.Tag as DBObjectInfo);
            else
                options.RemoveTable(e.Item.Tag as DBObjectInfo);
        }

        public void WizardControl_OnVisibilityChanging(object sender, VisibilityChangingEventArgs args)
        {

        }
        #endregion

        /// <summary>
        /// Exposes the shared options instance so the wizard can read the selection after this
        /// page.
        /// </summary>
        public AnalyzerOptions ControlOptions
        {
            get { return options; }
        }
    }
}
