/*
 * Wizard page where the user picks which checks run and sets the skew and reclaim thresholds, with
 * every change written straight into the AnalyzerOptions passed in. The constructor fills the
 * check list from the check-type table of one of two result data sets, chosen by checkKind. The
 * ItemChecked handler uses the same choice to decide whether to edit ColumnChecks or Checks. In
 * table mode the threshold controls are hidden and the list fills the page. IsValid and
 * ShowValidationError let the wizard stop the user while nothing is checked.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Nordemex.MPP.Workbench.Analyzers
{
    public partial class ctlAnalyzerWizardOptions : UserControl, IAnalyzerWizardPage
    {
        private AnalyzerOptions options;
        private AnalyzerCheckKind checkKind;

        public ctlAnalyzerWizardOptions(AnalyzerOptions options, AnalyzerCheckKind checkKind)
        {
            InitializeComponent();

            this.options = options;
            this.checkKind = checkKind;

            // Every row starts checked, and its CheckTypesRow is kept in Tag so ItemChecked can
            // read its CheckTypeID. Returning here skips loading the thresholds, whose controls
            // are hidden.
            if (checkKind == AnalyzerCheckKind.Table)
            {
                TableAnalyzeResultsDataSet ds = TableAnalyzeResultsDataSet.CreateWithCheckTypes();
                foreach(TableAnalyzeResultsDataSet.CheckTypesRow rwType in ds.CheckTypes)
                {
                    ListViewItem lvi = new ListViewItem(rwType.Name);
                    lvi.SubItems.Add(rwType.Description);
                    lvi.Tag = rwType;
                    lvi.Checked = true;
                    lvxOptions.Items.Add(lvi);
                }

                lblBadSkew.Visible = false;
                edtBadSkew.Visible = false;
                lblMinSize.Visible = false;
                lblMinSizeMb.Visible = false;
                edtMinSize.Visible = false;
                lblDeletedThreshold.Visible = false;
                lblDeletedThresholdPerCent.Visible = false;
                edtDeletedThreshold.Visible = false;

                lvxOptions.Dock = DockStyle.Fill;
                return;
            }

            AnalyzeResultsDataSet ads = AnalyzeResultsDataSet.CreateWithCheckTypes();
            foreach (AnalyzeResultsDataSet.CheckTypesRow rwType in ads.CheckTypes)
            {
                ListViewItem lvi = new ListViewItem(rwType.Name);
                lvi.SubItems.Add(rwType.Description);
                lvi.Tag = rwType;
                lvi.Checked = true;
                lvxOptions.Items.Add(lvi);
            }

            // Each assignment that changes a control's value raises its ValueChanged handler,
            // which writes back into options. Size is shown in whole megabytes by integer
            // division: 15,000,000 bytes gives 14, which is stored back as 14,680,064. A value
            // outside a control's Minimum..Maximum makes the assignment throw.
            edtBadSkew.Value = Convert.ToDecimal(options.SkewMinValue);
            edtMinSize.Value = options.SkewMinTableSize/1024/1024;
            edtDeletedThreshold.Value = options.ReclaimMinPercent;
        }

        #region IAnalyzerWizardPage Members

        public bool IsValid
        {
            get { return lvxOptions.CheckedItems.Count > 0; }
        }

        public void ShowValidationError()
        {
            MessageBox.Show(TopLevelControl, "Please select at least one data check.", "Nothing to do", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public string Caption { get { return " Select and Configure Actions "; } }

        /// <summary>
        /// CheckTypeID is cast straight to the flag enum, so each row's ID must equal its bit.
        /// Checking ORs the bit in, and unchecking ANDs with its complement, clearing only that
        /// bit. For example, PrimaryKeyViolation|BadSkew with BadSkew unchecked leaves
        /// PrimaryKeyViolation.
        /// </summary>
        private void lvxOptions_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (checkKind == AnalyzerCheckKind.Table)
            {
                TableAnalyzeResultsDataSet.CheckTypesRow rwType = e.Item.Tag as TableAnalyzeResultsDataSet.CheckTypesRow;
                if (e.Item.Checked)
                    options.ColumnChecks |= (TableColumnsCheckKind)rwType.CheckTypeID;
                else
                    options.ColumnChecks &= (TableColumnsCheckKind)(~(int)rwType.CheckTypeID);
            }
            else
            {
                AnalyzeResultsDataSet.CheckTypesRow rwType = e.Item.Tag as AnalyzeResultsDataSet.CheckTypesRow;
                if (e.Item.Checked)
                    options.Checks |= (DataCheckKind)rwType.CheckTypeID;
                else
                    options.Checks &= (DataCheckKind)(~(int)rwType.CheckTypeID);
            }
        }

        #endregion 

        private void edtBadSkew_ValueChanged(object sender, EventArgs e)
        {
            options.SkewMinValue = Convert.ToDouble(edtBadSkew.Value);
        }

        /// <summary>
        /// Converts megabytes back to bytes, so 10 becomes 10,485,760. The product is cast to int,
        /// so 2048 or more would overflow.
        /// </summary>
        private void edtMinSize_ValueChanged(object sender, EventArgs e)
        {
            options.SkewMinTableSize = (int)(edtMinSize.Value * 1024 * 1024);
        }

        private void edtDeletedThreshold_ValueChanged(object sender, EventArgs e)
        {
            options.ReclaimMinPercent = Convert.ToInt32(edtDeletedThreshold.Value);
        }

        /// <summary>
        /// The same instance given to the constructor, now carrying the user's edits.
        /// </summary>
        public AnalyzerOptions ControlOptions
        {
            get { return options; }
        }

        public void WizardControl_OnVisibilityChanging(object sender, VisibilityChangingEventArgs args)
        {
            
        }
    }
}
