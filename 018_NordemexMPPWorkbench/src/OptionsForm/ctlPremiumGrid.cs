/*
 * Lets the user edit the premium-grid settings in Config.Cfg. The constructor fills both filter
 * combo boxes from GridUtils and then calls RejectChanges to copy the current settings into the
 * controls. IsModified compares each control with its setting, and AcceptChanges writes them back
 * only when something differs. CheckControls enables the settings group and the filtering panel
 * only as far as their checkboxes allow, and combo selection relies on ComboItem equality by
 * integer Value alone.
 */
using System;
using System.Windows.Forms;

using Nordemex.MPP.Workbench;
using Nordemex.MPP.Common;
using Nordemex.MPP.UI;

namespace Nordemex.MPP.Workbench.OptionsForm
{
    public partial class ctlPremiumGrid : UserControl, IOptionsControl
    {

        #region Interface implmentations

        /// <summary>
        /// The combo items must be loaded before RejectChanges runs, since the selection setters
        /// look up the configured value among them and otherwise fall back to the first item.
        /// </summary>
        public ctlPremiumGrid()
        {
            InitializeComponent();


            // load the filter actions 
            System.Collections.Generic.Dictionary<int, string> actions =
                GridUtils.GetFilterActionItems();

            // Clearing drops the plain strings the designer added, so each list holds only
            // ComboItem entries whose Value is the dictionary key and whose text is that key's
            // entry.
            cbxFilterAction.Items.Clear();
            foreach (int key in actions.Keys)
            {
                cbxFilterAction.Items.Add( new ComboItem() { Value = key, DisplayValue = actions[key] });
            }

            // load the filter controls 
            actions = GridUtils.GetFilterUITypeItems();

            cbxFilterType.Items.Clear();
            foreach (int key in actions.Keys)
            {
                cbxFilterType.Items.Add(new ComboItem() { Value = key, DisplayValue = actions[key] });
            }


            // load config values 
            this.RejectChanges();
        }
        
        /// <summary>
        /// Accepts changes.
        /// </summary>
        /// <returns></returns>
        public bool AcceptChanges() 
        {
            // Nothing is written when no control differs from its setting; the method reports
            // success in every case.
            if (this.IsModified)
            {
                Config.Cfg.UsePremiumGrid = chkUseExtGrid.Checked;
                Config.Cfg.GridAllowFiltering = chkAllowFiltering.Checked;
                Config.Cfg.GridAllowGrouping = chkAllowGrouping.Checked;
                Config.Cfg.GridAllowRowSummaries = chkAllowRowSummaries.Checked;


                // Each of these is -1 when no ComboItem is selected in its list.
                Config.Cfg.GridFilteringAction = this.SelectedFilterAction;
                Config.Cfg.GridFilteringType = this.SelectedFilterType;
            }
            return true;
        }   
        
        /// <summary>
        /// Rejects the changes.
        /// </summary>
        public void RejectChanges() 
        {
            // Setting Checked raises CheckedChanged only when the value actually changes, and that
            // event is what re-runs CheckControls.
            chkUseExtGrid.Checked = Config.Cfg.UsePremiumGrid;

            chkAllowFiltering.Checked = Config.Cfg.GridAllowFiltering;
            chkAllowGrouping.Checked = Config.Cfg.GridAllowGrouping;
            chkAllowRowSummaries.Checked = Config.Cfg.GridAllowRowSummaries;

            this.SelectedFilterAction = Config.Cfg.GridFilteringAction;
            this.SelectedFilterType = Config.Cfg.GridFilteringType;

        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="ctlPremiumGrid"/> is modified.
        /// </summary>
        /// <value><c>true</c> if modified; otherwise, <c>false</c>.</value>
        public bool IsModified 
        {
            get 
            {
                return  Config.Cfg.UsePremiumGrid != chkUseExtGrid.Checked ||
                        Config.Cfg.GridAllowFiltering != chkAllowFiltering.Checked ||
                        Config.Cfg.GridAllowGrouping != chkAllowGrouping.Checked ||
                        Config.Cfg.GridAllowRowSummaries != chkAllowRowSummaries.Checked ||
                        Config.Cfg.GridFilteringAction != this.SelectedFilterAction ||
                        Config.Cfg.GridFilteringType != this.SelectedFilterType;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is valid.
        /// </summary>
        /// <value><c>true</c> if this instance is valid; otherwise, <c>false</c>.</value>
        public bool IsValid
        {
            get { return true; }
        }

        /// <summary>
        /// Shows the validation error.
        /// </summary>
        public void ShowValidationError() { }
        #endregion

        #region Local Stuff 
        
        /// <summary>
        /// Maps between the integer key stored in Config.Cfg and the selected ComboItem in
        /// cbxFilterAction.
        /// </summary>
        private int SelectedFilterAction
        {
            get
            {
                // Returns -1 when nothing is selected or the selection is not a ComboItem.
                if (cbxFilterAction.SelectedItem == null || 
                    !(cbxFilterAction.SelectedItem is ComboItem))
                {
                    return -1;
                }

                return (cbxFilterAction.SelectedItem as ComboItem).Value;
            }
            set
            {
                // A fresh ComboItem carrying only the Value is enough to select the matching
                // entry, because ComboItem.Equals compares Value alone; for example, a value of 2
                // selects the item whose key is 2, whatever its text.
                cbxFilterAction.SelectedItem = new ComboItem() { Value = value };

                if (cbxFilterAction.SelectedItem == null)
                {
                    // An unknown value leaves no selection, so the first item is chosen instead;
                    // this needs the list to hold at least one item.
                    cbxFilterAction.SelectedIndex = 0;
                }
            }
        }

        private int SelectedFilterType
        {
            get
            {
                if (cbxFilterType.SelectedItem == null ||
                    !(cbxFilterType.SelectedItem is ComboItem))
                {
                    return -1;
                }

                return (cbxFilterType.SelectedItem as ComboItem).Value;
            }
            set
            {
                // Same lookup by Value and first-item fallback as SelectedFilterAction, applied to
                // cbxFilterType.
                cbxFilterType.SelectedItem = new ComboItem() { Value = value };

                if (cbxFilterType.SelectedItem == null)
                {
                    cbxFilterType.SelectedIndex = 0;
                }
            }
        }


        /// <summary>
        /// The filtering panel depends on both checkboxes: with the premium grid off, it is
        /// disabled even when filtering is checked.
        /// </summary>
        private void CheckControls() 
        {
            gbxExtProps.Enabled = chkUseExtGrid.Checked;
            pnlAllowFiltering.Enabled = gbxExtProps.Enabled && chkAllowFiltering.Checked;
        }

        private void chkUseExtGrid_CheckedChanged(object sender, EventArgs e)
        {
            CheckControls();
        }

        private void chkAllowFiltering_CheckedChanged(object sender, EventArgs e)
        {
            CheckControls();
        }

        /// <summary>
        /// Grouping and row summaries enable no other controls, so this handler only recomputes the
        /// same two enabled states.
        /// </summary>
        private void chkAllowGrouping_CheckedChanged(object sender, EventArgs e)
        {
            CheckControls();
        }

        private void chkAllowRowSummaries_CheckedChanged(object sender, EventArgs e)
        {
             CheckControls();
        }

        /// <summary>
        /// Simple combo item for the settings cobo 
        /// </summary>
        private class ComboItem
        {
            public int Value { get; set; }
            public string DisplayValue { get; set; }

            public override string ToString()
            {
                return DisplayValue;
            }

            /// <summary>
            /// Items are equal when their integer Value matches and DisplayValue is ignored, which
            /// is what lets the selection setters search by value.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj != null && obj is ComboItem)
                    return Value == ((ComboItem)obj).Value;

                return false;
            }

            public override int GetHashCode()
            {
                if (DisplayValue != null)
                    return DisplayValue.GetHashCode();

                return base.GetHashCode();
            }
        }
        #endregion
    }
}
