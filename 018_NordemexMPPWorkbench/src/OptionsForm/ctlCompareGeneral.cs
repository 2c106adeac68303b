/*
 * Binds six script and comparison defaults in Config.Cfg to checkboxes. The constructor copies
 * each setting into its checkbox, and the private properties read the checkboxes back. IsModified
 * compares each pair, and AcceptChanges writes all six back only when at least one pair differs.
 * IsValid always reports true, so any combination of checkbox states is accepted.
 */
using System.Windows.Forms;
using Nordemex.MPP.Common;

namespace Nordemex.MPP.Workbench.OptionsForm
{
  public partial class ctlCompareGeneral : UserControl, IOptionsControl
  {
    public ctlCompareGeneral()
    {
      InitializeComponent();

      // These lines need the checkboxes that InitializeComponent creates. Each checkbox starts
      // equal to its config value, so IsModified is false right after construction.
      chkShowSchema.Checked = Config.Cfg.DiffShowSchema;
      chkUseQuotedIDs.Checked = Config.Cfg.DiffUseQuotedIDs;
      chkDiffOnly.Checked = Config.Cfg.DiffDiffOnly;
      chkAlter.Checked = Config.Cfg.DiffCheckAlter;
      chkCreate.Checked = Config.Cfg.DiffCheckCreate;
      chkDrop.Checked = Config.Cfg.DiffCheckDrop;
    }

    private bool ShowSchema { get { return chkShowSchema.Checked; } }
    private bool UseQuotedIDs { get { return chkUseQuotedIDs.Checked; } }
    private bool DiffOnly { get { return chkDiffOnly.Checked; } }
    private bool CheckAlter { get { return chkAlter.Checked; } }
    private bool CheckCreate { get { return chkCreate.Checked; } }
    private bool CheckDrop { get { return chkDrop.Checked; } }
    #region IOptionsControl Members

    public bool AcceptChanges()
    {
      // When any single pair differs, all six values are written. The unchanged ones are rewritten
      // with the value they already had.
      if (IsModified)
      {
        Config.Cfg.DiffShowSchema = ShowSchema;
        Config.Cfg.DiffUseQuotedIDs = UseQuotedIDs;
        Config.Cfg.DiffDiffOnly = DiffOnly;
        Config.Cfg.DiffCheckAlter = CheckAlter;
        Config.Cfg.DiffCheckCreate = CheckCreate;
        Config.Cfg.DiffCheckDrop = CheckDrop;
      }
      return true;
    }

    public void RejectChanges()
    {
    }

    public bool IsModified
    {
      get
      {
        // True as soon as any one pair differs. For example, unchecking only Drop while the stored
        // value is true marks the whole control as modified.
        return Config.Cfg.DiffShowSchema != ShowSchema ||
          Config.Cfg.DiffUseQuotedIDs != UseQuotedIDs ||
          Config.Cfg.DiffDiffOnly != DiffOnly ||
          Config.Cfg.DiffCheckAlter != CheckAlter ||
          Config.Cfg.DiffCheckCreate != CheckCreate ||
          Config.Cfg.DiffCheckDrop != CheckDrop;
      }
    }

    public bool IsValid
    {
      get { return true; }
    }

    public void ShowValidationError()
    {
    }
    #endregion
  }
}
