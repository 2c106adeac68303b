/*
 * Wizard page for choosing and ordering output columns and for setting whether the first row holds
 * column names. It writes choices into the shared ImportOptions and raises its Changed event. It
 * also listens to that event to rebuild the column lists when another page asks for a data
 * refresh. isSelfInductedChange keeps it from reacting to its own notifications, and isInitialized
 * keeps the lists untouched until Load.
 */
using System;
using System.Windows.Forms;

using Nordemex.MPP.Data;
using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.SchemaEntities;
using System.Collections.Generic;
using System.Linq;

namespace Nordemex.MPP.Workbench.ImportWizard
{
  public class ctlColumns : UserControl, IImportWizardControl
  {

    bool isInitialized = false;
    /// <summary>
    /// Starts true, so Changed events that arrive before Load are ignored.
    /// </summary>
    bool isSelfInductedChange = true;

    private System.ComponentModel.IContainer components = null;
    private ctlSelectColumns ctlSelectColumns1;
    private CheckBox chkFirstRowHeaders;

    public ctlColumns(ImportOptions options)
    {
      InitializeComponent();
      Options = options;
      options.Changed += new ImportOptions.ChangedDelegate(options_Changed);
    }

    private void ctlColumns_Load(object sender, EventArgs e)
    {
      chkFirstRowHeaders.Checked = Options.FirstRowIsHeader;
      isInitialized = true;
      SetColumnsData(true);
      isSelfInductedChange = false;
    }

    void options_Changed(object sender, ImportOptions.ChangedEventArgs e)
    {
      if (!isSelfInductedChange)
        if (e.RefreshData)
          SetColumnsData(false);
    }

    /// <summary>
    /// Rebuilds from all columns and keeps earlier exclusions by AttNumber, or else uses
    /// Options.SelectedColumns or all columns. It then reorders by the earlier explicit order, with
    /// unknown columns last. For example, if 5 and 2 were selected before and the columns are now
    /// 2, 3 and 5, the order becomes 5, 2, 3.
    /// </summary>
    void SetColumnsData(bool isInitialLoad)
    {
      if (isInitialized)
      {
        List<ColumnInfo> allColumns = Options.AllColumns;
        List<ColumnInfo> selCols = null;

        List<ColumnInfo> notSelectedColumns = ctlSelectColumns1.NotSelectedColumns;
        if ( notSelectedColumns != null && notSelectedColumns.Count > 0)
        {
          List<int> notSelectedIndexes = new List<int>();
          notSelectedIndexes.AddRange(notSelectedColumns.Select(c => c.AttNumber));
          selCols = new List<ColumnInfo>(allColumns.Where(c => notSelectedIndexes.IndexOf(c.AttNumber) < 0));
        }
        else
          selCols =  Options.SelectedColumns == null ? allColumns : Options.SelectedColumns;

        // Check explicit selection state
        var cols = ctlSelectColumns1.SelectedColumns;
        if ( cols != null && cols.Count > 0)
        {
          var selectedOrder = new Dictionary<int, int>();
          var idx = 0;
          foreach(var ci in cols)
            selectedOrder[ci.AttNumber] = idx++;

          // move them in order
          selCols = new List<ColumnInfo>(selCols.OrderBy(c => selectedOrder.ContainsKey(c.AttNumber) ? selectedOrder[c.AttNumber] : int.MaxValue));
        }

        ctlSelectColumns1.SetData(allColumns, selCols);

        // update SelectedColumns. It may be very different from the one assigned above if the list is accessed
        //  in any other way
        Options.SelectedColumns = ctlSelectColumns1.SelectedColumns;

        // After a rebuild that is not the initial load, a refresh fires only when the SQL differs
        // from LastSelectedColumnsSQL, which keeps repeated rebuilds from looping.
        Options.CurrentSelectedColumnsSQL = ctlSelectColumns1.SelectedColumnsSQL(true, true, false);
        if (!isInitialLoad && string.Compare(Options.CurrentSelectedColumnsSQL, Options.LastSelectedColumnsSQL) != 0)
          FireChange(true);
      }
    }

    /// <summary>
    /// Sets the flag so options_Changed ignores this notification; finally clears it even if a
    /// handler throws.
    /// </summary>
    void FireChange(bool refreshData)
    {
      isSelfInductedChange = true;
      try
      {
        Options.FireChanged(refreshData);
      }
      finally
      {
        isSelfInductedChange = false;
      }
    }

    #region IImportWizardControl Members
    public bool AcceptChanges()
    {
      return true;
    }
    public bool IsValid
    {
      get { return ctlSelectColumns1.SelectedColumns.Count > 0; }
    }

    /// <summary>
    /// Throws and catches only to show the message; nothing appears while at least one column is
    /// selected.
    /// </summary>
    public void ShowValidationError()
    {
      try
      {
        if (ctlSelectColumns1.SelectedColumns.Count <= 0)
          throw new ApplicationException("Please select at least one output column.");
      }
      catch (Exception ex)
      {
        Utilities.ShowErrorDefault(ex.Message);
      }
    }

    public string Caption
    {
      get { return "Specify columns to include"; }
    }
    #endregion

    public ImportOptions Options { get; private set; }


    /// <summary>
    /// Selection or order edits fire without a data refresh.
    /// </summary>
    private void ctlSelectColumns1_SelectedListChanged(object sender, EventArgs e)
    {
      Options.SelectedColumns = ctlSelectColumns1.SelectedColumns;
      Options.CurrentSelectedColumnsSQL = ctlSelectColumns1.SelectedColumnsSQL(true, true, false);
      FireChange(false);
    }

    /// <summary>
    /// Calls Options.FireChanged directly rather than FireChange, so this control's own handler
    /// also rebuilds the columns under the new header setting.
    /// </summary>
    private void chkFirstRowHeaders_CheckedChanged(object sender, EventArgs e)
    {
      if (Options.FirstRowIsHeader != chkFirstRowHeaders.Checked)
      {
        Options.FirstRowIsHeader = chkFirstRowHeaders.Checked;
        Options.FireChanged(true);
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.chkFirstRowHeaders = new System.Windows.Forms.CheckBox();
      this.ctlSelectColumns1 = new Nordemex.MPP.Data.ctlSelectColumns();
      this.SuspendLayout();
      // 
      // chkFirstRowHeaders
      // 
      this.chkFirstRowHeaders.AutoSize = true;
      this.chkFirstRowHeaders.Location = new System.Drawing.Point(4, 16);
      this.chkFirstRowHeaders.Name = "chkFirstRowHeaders";
      this.chkFirstRowHeaders.Size = new System.Drawing.Size(179, 17);
      this.chkFirstRowHeaders.TabIndex = 3;
      this.chkFirstRowHeaders.Text = "First row contains column names";
      this.chkFirstRowHeaders.UseVisualStyleBackColor = true;
      this.chkFirstRowHeaders.CheckedChanged += new System.EventHandler(this.chkFirstRowHeaders_CheckedChanged);
      // 
      // ctlSelectColumns1
      // 
      this.ctlSelectColumns1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.ctlSelectColumns1.EnableMultiSelect = true;
      this.ctlSelectColumns1.LeftPaneTitle = " Available Columns ";
      this.ctlSelectColumns1.Location = new System.Drawing.Point(0, 39);
      this.ctlSelectColumns1.Name = "ctlSelectColumns1";
      this.ctlSelectColumns1.RightPaneTitle = "Include Columns";
      this.ctlSelectColumns1.ShowUpDownButtons = true;
      this.ctlSelectColumns1.Size = new System.Drawing.Size(484, 266);
      this.ctlSelectColumns1.TabIndex = 2;
      this.ctlSelectColumns1.SelectedListChanged += new System.EventHandler(this.ctlSelectColumns1_SelectedListChanged);
      // 
      // ctlColumns
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.chkFirstRowHeaders);
      this.Controls.Add(this.ctlSelectColumns1);
      this.Name = "ctlColumns";
      this.Size = new System.Drawing.Size(487, 305);
      this.Load += new System.EventHandler(this.ctlColumns_Load);
      this.ResumeLayout(false);
      this.PerformLayout();
    }


  }
}
