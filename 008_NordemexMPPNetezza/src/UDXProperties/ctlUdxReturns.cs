/*
 * Edits what a UDX definition returns: either one scalar data type with precision and scale, or a
 * table schema of columns. The constructor picks the mode from ReturnsDataRow. In table mode it
 * copies the definition's ReturnColumns rows into a ColumnsDataSet for the column editor; in
 * scalar mode it fills the type combo with the NetezzaODBC data types and remembers the item that
 * matches the stored type. RejectChanges and IsModified work against that loaded state, and
 * AcceptChanges writes back only when something changed. CheckControls runs after each combo,
 * precision or scale change, enables precision and scale to suit the chosen type, and keeps scale
 * within precision.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using Nordemex.MPP.Data;

namespace Nordemex.MPP.Netezza.UDXProperties
{
    /// <summary>
    /// Netezza UDX return value UI
    /// </summary>
    public partial class ctlUdxReturns : UserControl, Nordemex.MPP.UI.IUDXPropControl
    {
        /// <summary>
        /// Wraps a data type row so the combo shows its Name. Equals matches on DataTypeID, but
        /// IsModified compares SelectedItem with initialItem by reference, which holds because both
        /// refer to the same instances added to the combo.
        /// </summary>
        private class ComboItem
        {
            public Nordemex.MPP.Data.ColumnsDataSet.DataTypesRow row;
            public ComboItem(ColumnsDataSet.DataTypesRow row)
            {
                this.row = row;
            }
            public override string ToString()
            {
                if (row != null)
                    return row.Name;
                else
                    return base.ToString();
            }

            public override bool Equals(object obj)
            {
                return obj != null && obj is ComboItem &&
                    row != null && (obj as ComboItem).row != null &&
                    row.DataTypeID == (obj as ComboItem).row.DataTypeID;
            }

            public override int GetHashCode()
            {
                return base.GetHashCode();
            }
        }

        // The definition that we are editing
        private UDXDataSet.DefinitionRow definition;
        /// <summary>
        /// The combo item whose DataTypeID matches the stored return type, or null when none
        /// matches; if several match, the last one wins. RejectChanges selects it and IsModified
        /// compares against it.
        /// </summary>
        private ComboItem initialItem;
        public ctlUdxReturns(UDXDataSet.DefinitionRow definition)
        {
            InitializeComponent();
            this.definition = definition;
            gbxScalar.Visible = !definition.ReturnsDataRow;
            gbxTable.Visible = definition.ReturnsDataRow;
            if (definition.ReturnsDataRow)
            {
                // The generated set has its changes accepted, so HasChanges later reports only
                // user edits.
                ctlReturnSchema.Columns = GenerateColumnsDataset();
                ctlReturnSchema.EnableAnyLength = false;
            }
            else
            {
                ColumnsDataSet cds = ColumnsDataSet.CreateWithDataTypes(false, false, DatabaseUtils.DataProviderType.NetezzaODBC);
                foreach (ColumnsDataSet.DataTypesRow row in cds.DataTypes)
                {
                    ComboItem item = new ComboItem(row);
                    this.cbxDataType.Items.Add(item);
                    if (row.DataTypeID == definition.ReturnDataTypeID)
                        this.initialItem = item;
                }
            }

            RejectChanges();
            // CheckControls runs once more so the enabled state is correct even if loading raised
            // no change events.
            CheckControls();
        }

        #region IUdxReturnsControl Members

        public bool AcceptChanges()
        {
            if (IsModified)
            {
                if (definition.ReturnsDataRow)
                {
                    DataTable returnColumns = (definition.Table.DataSet as UDXDataSet).ReturnColumns;
                    // Every existing return column of this definition is removed before the edited
                    // set is written, so deleted columns disappear and the order is rebuilt.
                    foreach (DataRow oldRow in returnColumns.Select("ParentID=" + definition.ID.ToString()))
                        returnColumns.Rows.Remove(oldRow);
                    int sequence = 1;
                    // An empty filter takes all current rows, sorted by Sequence, and the sequence
                    // is renumbered from 1: edited sequences 1, 3 and 7 are stored as 1, 2 and 3.
                    // The array order must match the ReturnColumns column order.
                    foreach (DataRow row in ctlReturnSchema.Columns.Columns.Select(string.Empty, "Sequence"))
                    {
                        ColumnsDataSet.ColumnsRow cr = (ColumnsDataSet.ColumnsRow)row;
                        returnColumns.Rows.Add(new object[] {
                            definition.ID,
                            sequence++,
                            cr["Name"],
                            cr["DataTypeID"],
                            cr["Precision"],
                            cr["Scale"],
                            cr["Comment"]
                        });
                    }
                }
                else
                {
                    // A selection is required here; IsValid reports when there is none.
                    definition.ReturnDataTypeID = (cbxDataType.SelectedItem as ComboItem).row.DataTypeID;
                    definition.ReturnPrecision = Convert.ToInt32(edtPrecision.Value);
                    definition.ReturnScale = Convert.ToInt32(edtScale.Value);
                }
            }
            return true;
        }

        /// <summary>
        /// Update the interface based on the current definition
        /// </summary>
        public void RejectChanges()
        {
            if (definition.ReturnsDataRow)
            {
                ctlReturnSchema.Columns.RejectChanges();
            }
            else
            {
                // Setting the item raises SelectedIndexChanged and each value raises ValueChanged,
                // so CheckControls runs after every step. Scale is set last, so when scale is
                // enabled a stored scale above precision is clamped: precision 10 with scale 12
                // ends as 10, and IsModified then reports a change. NumericUpDown rejects values
                // outside 0–32767 for precision and 0–36 for scale.
                this.cbxDataType.SelectedItem = this.initialItem;
                this.edtPrecision.Value = (definition.IsReturnPrecisionNull()) ? 0 : definition.ReturnPrecision;
                this.edtScale.Value = (definition.IsReturnScaleNull()) ? 0 : definition.ReturnScale;
            }
        }

        /// <summary>
        /// Has the interface been modified
        /// </summary>
        public bool IsModified
        {
            get
            {
                // Table mode relies on the column dataset's change tracking. Scalar mode compares
                // the selected item by reference and treats a null precision or scale as 0, as
                // RejectChanges does.
                if (definition.ReturnsDataRow)
                {
                    // Table return value, so check the return schema dataset
                    return ctlReturnSchema.Columns.HasChanges();
                }
                else
                {
                    return (this.cbxDataType.SelectedItem != this.initialItem ||
                        Convert.ToInt32(edtPrecision.Value) != ((definition.IsReturnPrecisionNull()) ? 0 : definition.ReturnPrecision) ||
                        Convert.ToInt32(edtScale.Value) != ((definition.IsReturnScaleNull()) ? 0 : definition.ReturnScale)
                    );
                }
            }
        }

        /// <summary>
        /// Is the input valid
        /// </summary>
        public bool IsValid
        {
            get
            {
                if (definition.ReturnsDataRow)
                {
                    // Any earlier error icon is cleared first; ShowValidationError sets it again
                    // when the check fails.
                    errorProvider1.SetError(ctlReturnSchema, null);
                    // At least one column is needed, and the column editor must accept its own
                    // data.
                    return (ctlReturnSchema.Columns.Columns.Count > 0 && ctlReturnSchema.ValidateData());
                }
                else
                {
                    errorProvider1.SetError(cbxDataType, null);
                    return this.cbxDataType.SelectedItem != null;
                }
            }
        }

        public void ShowValidationError()
        {
            if (definition.ReturnsDataRow)
            {
                // Only an empty schema gets a message here; a failure inside the column editor's
                // own validation sets none.
                if (ctlReturnSchema.Columns.Columns.Count == 0)
                    errorProvider1.SetError(ctlReturnSchema, "Please specify at least one column for the return value table");
            }
            else
            {
                errorProvider1.SetError(cbxDataType, "Please specify the data type");
            }

        }
        #endregion

        private void cbxDataType_SelectedIndexChanged(object sender, EventArgs e)
        {
            CheckControls();
        }

        private void CheckControls()
        {
            if (definition.ReturnsDataRow)
                return;
            // With no selection, precision and scale are both disabled.
            ComboItem item = cbxDataType.SelectedItem as ComboItem;
            bool isPrecisionEnabled = item != null;
            bool isScaleEnabled = item != null;
            if (item != null)
            {
                isPrecisionEnabled = item.row.HasPrecision;
                int precision = Convert.ToInt32(edtPrecision.Value);
                // The label marks precision 0 as ANY, so scale is enabled only for a type that has
                // both precision and scale and only when precision is above 0.
                isScaleEnabled = isPrecisionEnabled && item.row.HasScale && precision > 0;
            }
            lblPrecision.Enabled = edtPrecision.Enabled = lblPrecisionAny.Enabled = isPrecisionEnabled;
            lblScale.Enabled = edtScale.Enabled = isScaleEnabled;
            // Keeps scale no larger than precision: scale 5 with precision 3 becomes 3. That
            // assignment raises ValueChanged and calls this method again, which stops because the
            // values are now equal.
            if (edtScale.Enabled && edtScale.Value > edtPrecision.Value)
                edtScale.Value = edtPrecision.Value;
        }

        private void edtScale_ValueChanged(object sender, EventArgs e)
        {
            CheckControls();
        }

        private void edtPrecision_ValueChanged(object sender, EventArgs e)
        {
            CheckControls();
        }

        /// <summary>
        /// Generate a column dataset from the table based return values in the UDXDataSet dataset
        /// </summary>
        /// <returns>The generated column dataset</returns>
        private ColumnsDataSet GenerateColumnsDataset()
        {
            ColumnsDataSet cds = ColumnsDataSet.CreateWithDataTypes(false, false, DatabaseUtils.DataProviderType.NetezzaODBC);
            int sequence = 1;

            // Filter
            string filter = "ParentID=" + definition.ID.ToString();
            // Order
            string sort = "Sequence";
            // Only this definition's return columns, ordered by Sequence.
            System.Data.DataRow[] rows = (definition.Table.DataSet as UDXDataSet).ReturnColumns.Select(filter, sort);
            foreach (DataRow row in rows)
            {
                // Each field goes through StringUtils.Coalesce with an empty-string fallback, and
                // numeric fields through StrToInt with 0 as the fallback. Sequences are renumbered
                // from 1, and FindByDataTypeID yields no row when the ID is not among the loaded
                // types.
                int dataTypeId = StringUtils.StrToInt(StringUtils.Coalesce(row["DataTypeID"], string.Empty).ToString(), 0);
                cds.Columns.AddColumnsRow(
                    sequence++,
                    StringUtils.Coalesce(row["Name"], string.Empty).ToString(),
                    cds.DataTypes.FindByDataTypeID(dataTypeId),
                    StringUtils.StrToInt(StringUtils.Coalesce(row["Precision"], string.Empty).ToString(), 0),
                    StringUtils.StrToInt(StringUtils.Coalesce(row["Scale"], string.Empty).ToString(), 0),
                    false,
                    false,
                    null,
                    StringUtils.Coalesce(row["Comment"], string.Empty).ToString());
            }

            // accept the changes on the Column dataset
            cds.AcceptChanges();

            return cds;
        }

    }
}
