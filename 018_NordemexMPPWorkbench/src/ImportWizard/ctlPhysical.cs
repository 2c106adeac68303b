/*
 * Lets the user review and edit the physical column types of the import target table. The
 * constructor copies the saved options into the controls and subscribes to the options' Changed
 * event. Load sets up the partial-read notice, marks the control initialized and binds for the
 * first time. BindPhysical builds a fresh column dataset from the selected or all columns and
 * carries over per-column edits from the previous dataset, matched by AttNumber. Edits are written
 * back to Options.PhysicalColumns when AcceptChanges is called or the control is hidden. The
 * varchar checkbox, the override button, the Analyze button and the context menu change rows and
 * their ColumnInfo objects in place.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using Nordemex.MPP.Common.Import;
using static Nordemex.MPP.Common.SchemaEntities;
using Nordemex.MPP.Data;

namespace Nordemex.MPP.Workbench.ImportWizard
{
    /// <summary>
    /// Configures the best physical storage of the data to load
    /// </summary>
    public partial class ctlPhysical : UserControl, IImportWizardControl
    {
        /// <summary>
        /// Set by the checkbox handler and consumed by the next BindPhysical call, which then
        /// resets column types from AllColumns.
        /// </summary>
        private bool isAllVarcharChange;
        /// <summary>
        /// Stays false until Load, so BindPhysical does nothing for Changed events raised earlier.
        /// </summary>
        private bool isInitialized;
        private string connectionString = string.Empty;

        /// <summary>
        /// Initializes a new instance of the <see cref="ctlPhysical"/> class.
        /// </summary>
        /// <param name="options">Import options.</param>
        public ctlPhysical(ImportOptions options, string connectionString)
        {
            InitializeComponent();
            this.connectionString = connectionString;
            chkAllVarchars.Checked = options.AllColumnsAreVarchars;
            // A length of zero or less leaves the designer default of 100 in the spinner.
            if (options.VarcharOverrideLength > 0)
            {
                edtOverride.Value = options.VarcharOverrideLength;
            }
            // Options is assigned after the checkbox is set, so the CheckedChanged handler that
            // fires on that assignment sees null and does nothing.
            Options = options;
            options.Changed += options_Changed;
        }

        private void ctlPhysical_Load(object sender, EventArgs e)
        {
            lblPartialRead.Visible = !Options.CanReadWholeFile;
            btnAnalyze.Visible = !Options.CanReadWholeFile;
            if (lblPartialRead.Visible)
            {
                // Puts the fixed row count in place of the {0} placeholder in the designer text.
                lblPartialRead.Text = string.Format(lblPartialRead.Text, 1000);
            }
            else
            {
                // When the whole file can be read, the notice is hidden and the grid grows by the
                // label's height to use its space.
                ctlEditColumns1.Height += lblPartialRead.Height;
            }
            isInitialized = true;
            BindPhysical(true);
            
            // The override controls are usable only while all-varchar is checked, the same rule
            // the checkbox handler applies.
            lblOverride.Enabled = edtOverride.Enabled = btnOverride.Enabled = chkAllVarchars.Checked;
        }

        private void options_Changed(object sender, ImportOptions.ChangedEventArgs e)
        {
            BindPhysical(e.RefreshData);
        }

        /// <summary>
        /// Rebuilds the grid dataset when forced or when the column set changed, keeping earlier
        /// per-column edits where columns still exist.
        /// </summary>
        private void BindPhysical(bool refreshData)
        {
            if (isInitialized)
            {
                // The flag is cleared before use, so one checkbox change triggers exactly one type
                // reset.
                bool wasVarcharChange = isAllVarcharChange;
                isAllVarcharChange = false;
                if (wasVarcharChange && Options.SelectedColumns != null && Options.AllColumns != null)
                {
                    foreach (ColumnInfo info in Options.SelectedColumns)
                    {
                        // Columns are matched by AttNumber rather than position, so a selected
                        // subset still finds its source column. With all-varchar on and an
                        // override of 250, the type becomes "VARCHAR(250)".
                        ColumnInfo srcColInfo = Options.AllColumns.FirstOrDefault(c => c.AttNumber == info.AttNumber);
                        if (srcColInfo != null)
                        {
                            info.Type = srcColInfo.Type;
                            if (Options.AllColumnsAreVarchars && Options.VarcharOverrideLength > 0)
                            {
                                info.Type = string.Format("VARCHAR({0})", Options.VarcharOverrideLength);
                            }
                        }
                    }
                }
                // Forces a rebind on refreshData, on the first bind, or when the grid row count
                // differs from the selected columns, or from all columns if none are selected.
                bool rebind = refreshData || ctlEditColumns1.Columns == null
                              || ctlEditColumns1.Columns.Columns.Rows.Count != (Options.SelectedColumns ?? Options.AllColumns).Count;
                List<ColumnInfo> selectedColumns = Options.SelectedColumns == null
                                                       ? Options.AllColumns
                                                       : Options.SelectedColumns;
                if (!rebind)
                {
                    // Otherwise a rebind happens only when the selection SQL changed, and that SQL
                    // is recorded so the same change is not rebound twice.
                    rebind = Options.CurrentSelectedColumnsSQL != Options.LastSelectedColumnsSQL;
                    if (rebind)
                    {
                        Options.LastSelectedColumnsSQL = Options.CurrentSelectedColumnsSQL;
                    }
                }
                if (rebind)
                {
                    // Holds the dataset from the previous bind, with the user's earlier edits.
                    ColumnsDataSet physicalData = Options.PhysicalColumns;
                    ColumnsDataSet newDataSet = Options.CreatePhysicalColumnsDataset(selectedColumns);
                    if (physicalData != null)
                    {
                        // Copies earlier edits onto matching new rows; columns with no earlier row
                        // keep the defaults from CreatePhysicalColumnsDataset.
                        foreach (ColumnsDataSet.ColumnsRow physicalRow in newDataSet.Columns)
                        {
                            ColumnInfo newColInfo = (ColumnInfo)physicalRow["COLINFO"];
                            ColumnsDataSet.ColumnsRow existingRow = physicalData.Columns.Where(
                                existing =>
                                existing.Field<ColumnInfo>("COLINFO").AttNumber == newColInfo.AttNumber).FirstOrDefault();
                            if (existingRow != null)
                            {
                                physicalRow.Name = existingRow.Name;
                                // An unset nullability on the old row becomes nullable.
                                if (existingRow.IsIsNullableNull())
                                {
                                    physicalRow.IsNullable = true;
                                }
                                else
                                {
                                    physicalRow.IsNullable = existingRow.IsNullable;
                                }
                                // With all-varchar on, the new dataset's type, scale and precision
                                // are kept so the varchar types take effect; otherwise the user's
                                // earlier choices win.
                                if (!Options.AllColumnsAreVarchars)
                                {
                                    physicalRow.DataTypeID = existingRow.DataTypeID;
                                    if (existingRow.IsScaleNull())
                                    {
                                        physicalRow.SetScaleNull();
                                    }
                                    else
                                    {
                                        physicalRow.Scale = existingRow.Scale;
                                    }
                                    if (existingRow.IsPrecisionNull())
                                    {
                                        physicalRow.SetPrecisionNull();
                                    }
                                    else
                                    {
                                        physicalRow.Precision = existingRow.Precision;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Only the first bind stores the dataset here; later ones reach Options
                        // through AcceptChanges or VisibleChanged.
                        Options.PhysicalColumns = newDataSet;
                    }
                    ctlEditColumns1.Columns = newDataSet;
                }
            }
        }

        /// <summary>
        /// Accepts the changes made in visual control
        /// </summary>
        /// <returns>True if changes are valid and can be accepted</returns>
        public bool AcceptChanges()
        {
            // Always succeeds; validity is checked separately through IsValid.
            Options.PhysicalColumns = ctlEditColumns1.Columns;
            return true;
        }

        /// <summary>
        /// Determines whether this instance is valid.
        /// </summary>
        /// <returns>
        /// <c>true</c> if this instance is valid; otherwise, <c>false</c>.
        /// </returns>
        public bool IsValid
        {
            // IsValid and ShowValidationError both call ValidateData and differ only in the
            // boolean argument.
            get { return ctlEditColumns1.ValidateData(true); }
        }

        public void ShowValidationError()
        {
            ctlEditColumns1.ValidateData(false);
        }

        /// <summary>
        /// Gets the caption.
        /// </summary>
        /// <value>The caption.</value>
        public string Caption { get { return "Specify physical data types"; } }


        /// <summary>
        /// Gets the options.
        /// </summary>
        /// <value>The options.</value>
        public ImportOptions Options { get; private set; }

        /// <summary>
        /// Switches between all-varchar types and the detected types, then asks the options to
        /// refresh so BindPhysical resets column types.
        /// </summary>
        private void chkAllVarchars_CheckedChanged(object sender, EventArgs e)
        {
            if (Options != null)
            {
                isAllVarcharChange = true;
                lblOverride.Enabled = edtOverride.Enabled = btnOverride.Enabled = chkAllVarchars.Checked;
                Options.AllColumnsAreVarchars = chkAllVarchars.Checked;
                if (!chkAllVarchars.Checked)
                {
                    // Unchecking clears the override length and re-reads the column data, copying
                    // each detected type back into AllColumns by AttNumber.
                    Options.VarcharOverrideLength = 0;
                    edtOverride.Value = 0;
                    if (Options.AllColumns != null)
                    {
                        List<ColumnInfo> newColumns = Options.GetColumnsData();
                        foreach (ColumnInfo newCol in newColumns)
                        {
                            ColumnInfo info = Options.AllColumns.FirstOrDefault(c => c.AttNumber == newCol.AttNumber);
                            if (info != null)
                            {
                                info.Type = newCol.Type;
                            }
                        }
                    }
                }
                // isAllVarcharChange is already set, so the bind that follows this refresh resets
                // SelectedColumns types from AllColumns.
                Options.FireChanged(true);
            }
        }

        private void ctlPhysical_VisibleChanged(object sender, EventArgs e)
        {
            // Hiding the control saves the grid's current edits into the options.
            if (!Visible && Options != null && ctlEditColumns1.Columns != null)
            {
                Options.PhysicalColumns = ctlEditColumns1.Columns;
            }
        }

        private void btnOverride_Click(object sender, EventArgs e)
        {
            if (Options != null)
            {
                // The spinner maximum of 16000 fits in a short, so the conversion cannot overflow.
                Options.VarcharOverrideLength = Convert.ToInt16(edtOverride.Value);
                // Every row gets the override as precision and its ColumnInfo type rewritten,
                // whatever its current data type.
                foreach (ColumnsDataSet.ColumnsRow row in ctlEditColumns1.Columns.Columns)
                {
                    row.Precision = Options.VarcharOverrideLength;
                    ColumnInfo colInfo = row["COLINFO"] as ColumnInfo;
                    colInfo.Type = string.Format("VARCHAR({0})", Options.VarcharOverrideLength);
                }
                ctlEditColumns1.ValidateData();
            }
        }

        private void btnAnalyze_Click(object sender, EventArgs e)
        {
            if (
                System.Windows.Forms.MessageBox.Show(
                    TopLevelControl,
                    "This operation performs a full file scan in order to determine max length of varchar columns.\r\n" +
                    "The processing can take a significant time if the file is large.\r\n" +
                    "Are you sure want to analyze the whole file?\r\n\r\n" +
                    "Click Yes to start the analysis.\r\n" +
                    "Click No to cancel the operation.",
                    "Confirm Potentially Lengthy Operation", MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==
                    DialogResult.Yes)
            {
                try
                {
                    // Collects the grid row indexes whose type is varchar. The same index is used
                    // into each record's values, so grid rows must follow the file's column order.
                    List<int> varcharColumns = new List<int>();
                    for (int i = 0; i < ctlEditColumns1.Columns.Columns.Rows.Count; i++)
                    {
                        ColumnsDataSet.ColumnsRow row = ctlEditColumns1.Columns.Columns.Rows[i] as ColumnsDataSet.ColumnsRow;
                        if (DataTypesHelper.IsVarchar(row.DataTypesRow.Name))
                        {
                            varcharColumns.Add(i);
                        }
                    }

                    long lines;
                    // Runs for each record read: a non-empty value longer than the column's
                    // precision raises that precision, so lengths only grow. A precision of 20 and
                    // a 35-character value give 35.
                    Options.EnumerateCSV(null, delegate(object sender1, ImportHelperBase.EnumerateCSVEventArgs e1)
                    {
                        for (int i = 0; i < varcharColumns.Count; i++)
                        {
                            int index = varcharColumns[i];
                            if (e1.Values[index] != null && e1.Values[index] != DBNull.Value)
                            {
                                string val = e1.Values[index].ToString();
                                if (val.Length > 0)
                                {
                                    ColumnsDataSet.ColumnsRow row =
                                        ctlEditColumns1.Columns.Columns.Rows[index] as ColumnsDataSet.ColumnsRow;
                                    if (row.Precision < val.Length)
                                    {
                                        row.Precision = val.Length;
                                    }
                                }
                            }
                        }
                    }, ctlEditColumns1.Columns, Options.FieldDelimiter, string.Empty, '\0', true, out lines);
                    // lines now holds the number of rows read, shown in the message below.
                    ctlEditColumns1.ValidateData();
                    System.Windows.Forms.MessageBox.Show(this.TopLevelControl,
                                                         string.Format(
                                                             "{0} rows read.\r\nThe varchar column lengths were adjusted to allow for max column length.",
                                                             lines), "Finished", MessageBoxButtons.OK,
                                                         MessageBoxIcon.Information);
                }
                catch (Exception ex)
                {
                    // On failure the error is logged and shown; precision changes already applied
                    // to rows stay in place.
                    Utilities.Log.error(ex);
                    Utilities.ShowErrorDefault(ex.Message);
                }
            }
        }

        private void mnuCopyDDL_Click(object sender, EventArgs e)
        {
            try
            {
                // Validates the grid before the DDL is built from it.
                ctlEditColumns1.ValidateData();
                using (ISchemaHelper helper = Utilities.CreateSchemaHelper(connectionString))
                {
                    // The target name is cased to match the server, so "Orders" becomes "orders"
                    // on a lower-case server, then split into catalog, schema and name.
                    string fullName = helper.IsLowerCaseServer() ? Options.TargetTable.ToLower() : Options.TargetTable.ToUpper();
                    string catalog = string.Empty, schema = string.Empty, name = string.Empty;
                    SqlUtils.SplitIdentifier(fullName, out catalog, out schema, out name);
                    DBObjectInfo tableInfo = new DBObjectInfo(1, catalog, schema, name, string.Empty);
                    // The columns come from the grid, not from Options.PhysicalColumns, so edits
                    // not yet accepted are included.
                    List<ColumnInfo> columns = Options.ExtractColumnsFromPhysical(ctlEditColumns1.Columns);
                    string ddl = helper.GetTableDDL(tableInfo, columns, null, null, null, null,
                                                    null, null, false, false, false, helper.IsLowerCaseServer(),
                                                    helper.IsCaseSensitiveServer());
                    // Any failure, including from the schema helper or the clipboard, ends in the
                    // catch below.
                    Clipboard.SetText(ddl);
                }
            }
            catch (Exception ex)
            {
                Utilities.Log.error(ex);
                Utilities.ShowErrorDefault(ex.Message);
            }
        }

        private void mnuSetNullable_Click(object sender, EventArgs e)
        {
            try
            {
                // Updates both the grid row and its ColumnInfo so the two agree on nullability.
                foreach (ColumnsDataSet.ColumnsRow row in ctlEditColumns1.Columns.Columns)
                {
                    row.IsNullable = true;
                    ColumnInfo colInfo = row["COLINFO"] as ColumnInfo;
                    colInfo.IsNotNull = false;
                }
                ctlEditColumns1.ValidateData();
            }
            catch (Exception ex)
            {
                Utilities.Log.error(ex);
                Utilities.ShowErrorDefault(ex.Message);
            }
        }
    }
}
