/*
 * Edits per-database highlight settings on a working copy held in clone. RejectChanges rebuilds
 * that copy from Config.Cfg.DBHiliteColors and fills the list box with the same item objects, so
 * the checkbox and colour handlers change the selected entry in place. Add and Delete change clone
 * and the list box together to keep them aligned. AcceptChanges copies the working list back to
 * the config when IsModified reports a difference. CheckControls runs after each change and
 * enables the editors only while an entry is selected.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using Nordemex.MPP.Common.Config;

namespace Nordemex.MPP.Workbench.OptionsForm
{
  public partial class ctlDBHiliteOptions : UserControl, IOptionsControl
  {
    /// <summary>
    /// The list box holds these same objects, so edits made through it land here directly.
    /// </summary>
    private DBHiliteSettingsList clone;
    public ctlDBHiliteOptions()
    {
      InitializeComponent();
      // Reuses RejectChanges to fill clone and the list box after InitializeComponent has created
      // the controls.
      RejectChanges();
    }

    #region IOptionsControl Members

    public bool AcceptChanges()
    {
      bool retValue = true;
      if (IsModified)
      {
        // Clear followed by AddRange replaces the entries while keeping the same config list
        // object. HiliteSettingsChanged is set only on this path.
        Config.Cfg.DBHiliteColors.Clear();
        Config.Cfg.DBHiliteColors.AddRange(clone.Clone());
        Config.Cfg.HiliteSettingsChanged = true;
      }
      return retValue;
    }

    public void RejectChanges()
    {
      // Clearing first keeps repeated calls from duplicating entries. With an empty config list,
      // nothing is selected and CheckControls disables the editors.
      lbxDBs.Items.Clear();
      clone = Config.Cfg.DBHiliteColors.Clone();
      foreach (DBHiliteSettings item in clone)
      {
        lbxDBs.Items.Add(item);
      }
      if (lbxDBs.Items.Count > 0)
      {
        // Setting the index raises SelectedIndexChanged, which loads the first entry's flags and
        // colours into the editors.
        lbxDBs.SelectedIndex = 0;
      }
      CheckControls();
    }

    public bool IsModified
    {
      get { return !Config.Cfg.DBHiliteColors.Equals(clone); }
    }

    public bool IsValid
    {
      get { return true; }
    }

    public void ShowValidationError()
    {
    }
    #endregion

    private DBHiliteSettings SelectedItem
    {
      get
      {
        DBHiliteSettings retValue = null;
        // SelectedIndex is -1 when nothing is selected, so this returns null, which every handler
        // checks.
        if (lbxDBs.SelectedIndex > -1)
        {
          retValue = lbxDBs.Items[lbxDBs.SelectedIndex] as DBHiliteSettings;
        }
        return retValue;
      }
    }

    private void CheckControls()
    {
      DBHiliteSettings item = SelectedItem;
      chkUseQueryColor.Enabled = item != null;
      // Each colour picker needs both a selected entry and its own checkbox ticked.
      edtQueryColor.Enabled = item != null && chkUseQueryColor.Checked;
      chkUseSelectorColor.Enabled = item != null;
      edtSelectorColor.Enabled = item != null && chkUseSelectorColor.Checked;
      btnDelete.Enabled = item != null;
    }

    private void lbxDBs_SelectedIndexChanged(object sender, EventArgs e)
    {
      DBHiliteSettings item = SelectedItem;
      if (item != null)
      {
        // These assignments can raise the CheckedChanged and ColorChanged handlers. Those handlers
        // write back the values just read, so the item stays unchanged.
        chkUseQueryColor.Checked = item.UseQueryColor;
        edtQueryColor.Value = item.QueryColor;
        chkUseSelectorColor.Checked = item.UseSelectorColor;
        edtSelectorColor.Value = item.SelectorColor;
      }
      CheckControls();
    }

    private void chkUseQueryColor_CheckedChanged(object sender, EventArgs e)
    {
      DBHiliteSettings item = SelectedItem;
      if (item != null)
      {
        item.UseQueryColor = chkUseQueryColor.Checked;
      }
      CheckControls();
    }

    private void chkUseSelectorColor_CheckedChanged(object sender, EventArgs e)
    {
      DBHiliteSettings item = SelectedItem;
      if (item != null)
      {
        item.UseSelectorColor = chkUseSelectorColor.Checked;
      }
      CheckControls();
    }

    private void edtQueryColor_ColorChanged(object sender, EventArgs e)
    {
      DBHiliteSettings item = SelectedItem;
      if (item != null)
      {
        item.QueryColor = (Color) edtQueryColor.Value;
      }
      CheckControls();
    }

    private void edtSelectorColor_ColorChanged(object sender, EventArgs e)
    {
      DBHiliteSettings item = SelectedItem;
      if (item != null)
      {
        item.SelectorColor = (Color) edtSelectorColor.Value;
      }
      CheckControls();
    }

    private void btnAdd_Click(object sender, EventArgs e)
    {
      using (var noteForm = new frmQueryValue("New DB Highlight Entry",
        "Specify a database name (HINT: Regular Expression can be used)",
        string.Empty, false, null))
      {
        if (noteForm.ShowDialog(TopLevelControl) == DialogResult.OK)
        {
          string value = noteForm.Value.Trim();
          // A negative index means no entry has this trimmed name. A new entry then starts with
          // both options on, the query colour from HiliteSettings.Background and the selector
          // colour from the list box background. Otherwise the existing entry is reused and
          // nothing is duplicated.
          int index = clone.GetItemIndex(value, false);
          DBHiliteSettings item = null;
          if (index < 0)
          {
            item = new DBHiliteSettings(value,
              true, Config.Cfg.HiliteSettings.Background,
              true, lbxDBs.BackColor);
            clone.Add(item);
            lbxDBs.Items.Add(item);
          }
          else
          {
            item = clone[index];
          }
          // Selecting the item raises SelectedIndexChanged, which loads its values into the
          // editors.
          lbxDBs.SelectedItem = item;
          CheckControls();
        }
      }
    }

    private void btnDelete_Click(object sender, EventArgs e)
    {
      DBHiliteSettings item = SelectedItem;
      if (item != null)
      {
        // Only Yes deletes; No and Cancel both keep the entry.
        if (MessageBox.Show(TopLevelControl,
          string.Format("Are you sure want to delete visual appearance customization for database `{0}`?", item.DBName),
          "Confirm deleting an entry",
          MessageBoxButtons.YesNoCancel,
          MessageBoxIcon.Question) == DialogResult.Yes)
        {
          // The index is captured before removal. For example, deleting index 2 of three items
          // moves the selection to index 1. Deleting index 0 keeps index 0, which now holds the
          // former second item.
          int selIndex = lbxDBs.SelectedIndex;
          clone.Remove(item);
          lbxDBs.Items.RemoveAt(selIndex);
          if (lbxDBs.Items.Count > 0)
          {
            if (selIndex >= lbxDBs.Items.Count)
            {
              selIndex = lbxDBs.Items.Count - 1;
            }
            lbxDBs.SelectedIndex = selIndex;
          }
        }
      }
      // Runs on every path, so the editors are disabled after the list becomes empty.
      CheckControls();
    }
  }
}
