/*
 * Mirrors the object browser settings in Config.Cfg into six display check boxes and a group of
 * double-click insertion controls. RejectChanges copies config into the controls, and
 * AcceptChanges copies them back when IsModified finds any difference. The three combo boxes are
 * stored as enum values cast from their SelectedIndex, so their item order is the mapping.
 * CheckControls enables the insertion options only while double-click insertion is checked.
 */
using System;
using System.Windows.Forms;
using Nordemex.MPP.Common;

namespace Nordemex.MPP.Workbench.OptionsForm
{
    public partial class ctlObjectBrowser : UserControl, IOptionsControl
    {
        public ctlObjectBrowser()
        {
            InitializeComponent();
            // Loading here also sets the enabled state, so the control opens showing the saved
            // settings.
            RejectChanges();
        }

        private bool ShowSchema { get { return chkShowSchema.Checked; } }
        private bool UseQuotedIDs { get { return chkUseQuotedIDs.Checked; } }

        public bool AcceptChanges()
        {
            if (IsModified)
            {
                Config.Cfg.QAShowSchema = ShowSchema;
                Config.Cfg.QAGroupBySchema = chkGroupBySchema.Checked;
                Config.Cfg.QAUseQuotedIDs = UseQuotedIDs;
                Config.Cfg.QASortColsABC = chkSortColsABC.Checked;
                Config.Cfg.QAObtainDBSizes = chkObtainDBSizes.Checked;
                Config.Cfg.QAObtainEntityCounts = chkObtainEntityCounts.Checked;

                // Disabled insertion controls keep their values and are still written back.
                Config.Cfg.QATreeEnableDblClick = chkEnableDblClick.Checked;
                Config.Cfg.QATreeInsertDotAfterDB = chkInsertDotsAfterDB.Checked;
                Config.Cfg.QATreeInsertDotAfterSchema = chkInsertDotAfterSchema.Checked;
                // The selected position becomes the enum value: for example, index 2, "<comma>
                // <column>", is stored as ColumnInsertFormat value 2, so reordering the designer
                // items changes what is saved.
                Config.Cfg.QATreeInsertColumnFormat = (Common.BaseConfig.ColumnInsertFormat)cbxOnColumnDblClick.SelectedIndex;
                Config.Cfg.QATreeInsertEntityFormatCurrent = (Common.BaseConfig.EntityInsertFormat)cbxOnEntityCurrentDblClick.SelectedIndex;
                Config.Cfg.QATreeInsertEntityFormat = (Common.BaseConfig.EntityInsertFormat)cbxOnEntityDblClick.SelectedIndex;
            }
            return true;
        }

        public void RejectChanges()
        {
            chkShowSchema.Checked = Config.Cfg.QAShowSchema;
            chkGroupBySchema.Checked = Config.Cfg.QAGroupBySchema;
            chkUseQuotedIDs.Checked = Config.Cfg.QAUseQuotedIDs;
            chkSortColsABC.Checked = Config.Cfg.QASortColsABC;
            chkObtainDBSizes.Checked = Config.Cfg.QAObtainDBSizes;
            chkObtainEntityCounts.Checked = Config.Cfg.QAObtainEntityCounts;

            chkEnableDblClick.Checked = Config.Cfg.QATreeEnableDblClick;
            chkInsertDotsAfterDB.Checked = Config.Cfg.QATreeInsertDotAfterDB;
            chkInsertDotAfterSchema.Checked = Config.Cfg.QATreeInsertDotAfterSchema;
            // A stored enum value outside the item range makes the SelectedIndex setter throw
            // ArgumentOutOfRangeException.
            cbxOnColumnDblClick.SelectedIndex = (int)Config.Cfg.QATreeInsertColumnFormat;
            cbxOnEntityCurrentDblClick.SelectedIndex = (int)Config.Cfg.QATreeInsertEntityFormatCurrent;
            cbxOnEntityDblClick.SelectedIndex = (int)Config.Cfg.QATreeInsertEntityFormat;

            // Setting Checked to its current value raises no CheckedChanged, so the enabled state
            // is applied explicitly here.
            CheckControls();
        }

        public bool IsModified
        {
            get
            {
                // Compares all twelve settings, with the combo boxes compared by index against the
                // enum cast to int.
                return Config.Cfg.QAShowSchema != ShowSchema ||
                    Config.Cfg.QAGroupBySchema != chkGroupBySchema.Checked ||
                    Config.Cfg.QAUseQuotedIDs != UseQuotedIDs ||
                    Config.Cfg.QASortColsABC != chkSortColsABC.Checked ||
                    chkObtainDBSizes.Checked != Config.Cfg.QAObtainDBSizes ||
                    chkObtainEntityCounts.Checked != Config.Cfg.QAObtainEntityCounts ||

                    chkEnableDblClick.Checked != Config.Cfg.QATreeEnableDblClick ||
                    chkInsertDotsAfterDB.Checked != Config.Cfg.QATreeInsertDotAfterDB ||
                    chkInsertDotAfterSchema.Checked != Config.Cfg.QATreeInsertDotAfterSchema ||
                    cbxOnColumnDblClick.SelectedIndex != (int)Config.Cfg.QATreeInsertColumnFormat ||
                    cbxOnEntityCurrentDblClick.SelectedIndex != (int)Config.Cfg.QATreeInsertEntityFormatCurrent ||
                    cbxOnEntityDblClick.SelectedIndex != (int)Config.Cfg.QATreeInsertEntityFormat;
            }
        }

        /// <summary>
        /// No combination is rejected, so there is no validation message to show.
        /// </summary>
        public bool IsValid { get { return true; } }
        public void ShowValidationError() { }

        private void chkEnableDblClick_CheckedChanged(object sender, EventArgs e)
        {
            CheckControls();
        }

        /// <summary>
        /// Eight controls follow chkEnableDblClick.Checked, while the check box itself stays
        /// enabled.
        /// </summary>
        private void CheckControls()
        {
            // the insert settings are enabled and disabled based on 
            // whether insert behavior is enabled or disabled.
            chkInsertDotsAfterDB.Enabled = chkInsertDotAfterSchema.Enabled = lblOnColumnDblClick.Enabled =
                cbxOnColumnDblClick.Enabled = lblOnEntityCurrentDblClick.Enabled = cbxOnEntityCurrentDblClick.Enabled =
                lblOnEntityDblClick.Enabled = cbxOnEntityDblClick.Enabled = chkEnableDblClick.Checked;
        }
    }
}
