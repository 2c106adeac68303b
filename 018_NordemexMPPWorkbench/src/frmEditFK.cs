/*
 * Edits one foreign key row of the schema dataset in a modal dialog. The constructor copies the
 * key's name, child table, candidate parent tables, column pairs and rule settings into the
 * controls and into a local one-table DataSet that the grid binds to. The first pair comes from
 * the FKs row itself and further pairs from FKMore rows ordered by FkIndex. Picking another parent
 * table clears the pairs and rebinds the parent column choices. OK validates the pairs, generates
 * a name when blank, checks the name against the other keys, and writes changed values back to the
 * FKs and FKMore rows before returning DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using Nordemex.MPP.Data;

namespace Nordemex.MPP.Workbench
{
    public partial class frmEditFK : Form
    {
        /// <summary>
        /// Holds the single table of column pairs bound to the grid; column 0 is the child column
        /// and column 1 the parent column, and ColumnsTableToColumnLists reads them by that
        /// position.
        /// </summary>
        private DataSet dsColumns = new DataSet();
        /// <summary>
        /// Set when the key arrives with a name or when the user types in the name box.
        /// </summary>
        private bool nameModifiedByUser = false;
        /// <summary>
        /// Raised only while the code itself assigns edtName.Text, so edtName_TextChanged does not
        /// count that assignment as a user edit.
        /// </summary>
        private bool isAutoUpdate = false;
        private DBSchemaDataSet.TablesRow table;
        private DBSchemaDataSet ds;
        private DBSchemaDataSet.FKsRow fk;

        public frmEditFK(long tableId, DBSchemaDataSet ds, DBSchemaDataSet.FKsRow fk)
        {
            InitializeComponent();
            this.table = ds._Tables.FindByID(tableId);
            this.ds = ds;
            this.fk = fk;

            // define table for columns data
            DataTable dtColumns = dsColumns.Tables.Add();
            DataColumn dc = new DataColumn("ChildCol", typeof (String));
            dc.AllowDBNull = false;
            dtColumns.Columns.Add(dc);
            dc = new DataColumn("ParentCol", typeof (String));
            dc.AllowDBNull = false;
            dtColumns.Columns.Add(dc);

            // A key with an empty name starts as not user-named; the flag pair around the next
            // assignment keeps it that way.
            nameModifiedByUser = fk.Name.Length > 0;
            isAutoUpdate = true;
            edtName.Text = fk.Name;
            isAutoUpdate = false;
            edtTable.Text = table.Name;

            // Stays 0 when no table matches PkTable and PkOwner, so the first listed table is
            // preselected.
            int selectedIndex = 0;
            var collection = fk.TablesRow.DatabasesRow.GetTablesRows();

            foreach (DBSchemaDataSet.TablesRow row in collection)
            {
                int idx = cbxParentTable.Items.Add(new TableItem(row));
                if (fk.PkTable == row.Name && fk.PkOwner == row.Owner)
                {
                    selectedIndex = idx;
                }
            }
            // Setting the index raises cbxParentTable_SelectedIndexChanged, which clears the pair
            // table, so the pairs must be added after this line, not before.
            cbxParentTable.SelectedIndex = selectedIndex;
            dtColumns.Rows.Add(fk.Field, fk.PkField);
            // load the rest of the foreign key constraint definition (index >= 1)
            DataRow[] rows = ds.FKMore.Select("ParentID = " + fk.ID, "FkIndex", DataViewRowState.CurrentRows);
            foreach (DataRow dr in rows)
            {
                DBSchemaDataSet.FKMoreRow fkmRow = (DBSchemaDataSet.FKMoreRow) dr;
                dtColumns.Rows.Add(fkmRow.FkField, fkmRow.PkField);
            }
            // Child choices come from the key's own table; parent choices were bound by the
            // index-change handler above.
            PopulateColumns(grdMain.Columns[0] as DataGridViewComboBoxColumn, table);
            grdMain.DataSource = dtColumns;

            cbxMatchType.Text = fk.MatchType;
            // A null rule is shown as NO ACTION; btnOk_Click applies the same substitution when
            // comparing, so an untouched null rule is not overwritten.
            cbxOnUpdate.Text = fk.IsOnUpdateNull() ? "NO ACTION" : fk.OnUpdate;
            cbxOnDelete.Text = fk.IsOnDeleteNull() ? "NO ACTION" : fk.OnDelete;
            cbxDeferrable.Text = fk.Deferrable;
            cbxDeferred.Text = fk.Deferred;

        }

        /// <summary>
        /// Binds the combo column to the table's column rows, using Name as both display and value,
        /// so each grid cell holds a plain column name string.
        /// </summary>
        private void PopulateColumns(DataGridViewComboBoxColumn gridColumn, DBSchemaDataSet.TablesRow table)
        {
            DataRow[] rows = table.GetTableColumnsRows();
            gridColumn.DataSource = rows;
            gridColumn.DisplayMember = "Name";
            gridColumn.ValueMember = "Name";
        }

        private void edtName_TextChanged(object sender, EventArgs e)
        {
            if (!isAutoUpdate)
            {
                nameModifiedByUser = true;
            }
        }

        /// <summary>
        /// Clears all pairs on every parent change, because parent column names chosen for the old
        /// table may not exist in the new one.
        /// </summary>
        private void cbxParentTable_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbxParentTable.SelectedIndex > -1)
            {
                DBSchemaDataSet.TablesRow parentTable = (cbxParentTable.Items[cbxParentTable.SelectedIndex] as TableItem).Row;
                dsColumns.Tables[0].Clear();
                if (parentTable != null)
                {
                    PopulateColumns(grdMain.Columns[1] as DataGridViewComboBoxColumn, parentTable);
                }
            }
        }

        private void ColumnsTableToColumnLists(out List<String> columns, out List<String> parentColumns)
        {
            columns = new List<string>();
            parentColumns = new List<string>();
            foreach (DataRow row in dsColumns.Tables[0].Rows)
            {
                columns.Add((string)row[0]);
                parentColumns.Add((string)row[1]);
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Requires a selected parent and at least one pair row; otherwise the else branch
            // reports the form as incomplete.
            if (cbxParentTable.SelectedIndex > -1 && dsColumns.Tables[0].Rows.Count > 0)
            {
                DBSchemaDataSet.TablesRow parentTable = (cbxParentTable.Items[cbxParentTable.SelectedIndex] as TableItem).Row;
                List<String> columns;
                List<String> parentColumns;
                ColumnsTableToColumnLists(out columns, out parentColumns);
                for (int i = 0; i < columns.Count; i++)
                {
                    string col = columns[i];
                    string pcol = parentColumns[i];
                    if (col.Length == 0 || pcol.Length == 0)
                    {
                        Utilities.ShowError("Missing column reference", "Missing column reference ({0} => {1})", col, pcol);
                        return;
                    }

                    // Only a column mapped to the same-named column of the same table is rejected;
                    // for example ORDERS.ID => ORDERS.ID fails, but ORDERS.PARENT_ID => ORDERS.ID
                    // passes.
                    if (String.Compare(col, pcol) == 0 && parentTable == table)
                    {
                        Utilities.ShowError("Invalid reference", "The column cannot reference itself ({0})", col);
                        return;
                    }
                }

                if (columns.Count == 0)
                {
                    Utilities.ShowError("No reference columns defined", "Please specify one or more column pairs");
                    return;
                }

                // Construct name
                string relationName = edtName.Text.Trim();
                // A blank name is generated from tables and columns, e.g. child ORDERS with
                // CUST_ID => CUSTOMERS.ID gives FK_ORDERS_CUST_ID_REF_CUSTOMERS_ID, and is shown
                // in the name box.
                if (relationName.Length == 0)
                {
                    string cols = String.Join("_", columns.ToArray());
                    string pcols = String.Join("_", parentColumns.ToArray());
                    edtName.Text = String.Format("FK_{0}_{1}_REF_{2}_{3}", table.Name, cols, parentTable.Name, pcols);
                    relationName = edtName.Text;
                }

                // Excludes this key's own ID so re-saving under its current name passes; quotes
                // are doubled so a name containing an apostrophe does not break the filter
                // expression.
                DataRow[] rows = ds.FKs.Select(
                    String.Format("ID <> {0} AND Name = '{1}'", fk.ID, SqlUtils.DoubleStringQuotes(relationName)),
                    String.Empty, DataViewRowState.CurrentRows);
                if (rows.Length > 0)
                {
                    Utilities.ShowError("Invalid reference name", "The name is not unique for this schema. Please change the constraint name to be unique");
                    return;
                }
                // A new key is added to FKs before any field writes, so the FKMore rows created
                // below can refer to it.
                if (fk.RowState == DataRowState.Detached)
                {
                    ds.FKs.AddFKsRow(fk);
                }
                if (String.Compare(relationName, fk.Name, false) != 0)
                {
                    fk.Name = relationName;
                }
                if (String.Compare(fk.Field, columns[0]) != 0)
                {
                    fk.Field = columns[0];
                }
                if (String.Compare(fk.PkField, parentColumns[0]) != 0)
                {
                    fk.PkField = parentColumns[0];
                }
                // MORE
                DataRow[] selectedRows = ds.FKMore.Select("ParentID = " + fk.ID, "FkIndex", DataViewRowState.CurrentRows);
                // Existing extra pairs are deleted and rebuilt from index 1 upward, since pair 0
                // is stored on the FKs row; nothing happens when there were no extra pairs and
                // there is only one now.
                if (selectedRows.Length > 0 || columns.Count > 1)
                {
                    foreach (DataRow dr in selectedRows)
                    {
                        DBSchemaDataSet.FKMoreRow fem = (DBSchemaDataSet.FKMoreRow) dr;
                        fem.Delete();
                    }
                    for (int i = 1; i < columns.Count; i++)
                    {
                        // The index i equals the grid row position, so sorting by FkIndex on the
                        // next load yields the same pair order.
                        ds.FKMore.AddFKMoreRow(fk, i, parentColumns[i], columns[i]);
                    }
                }
                if (String.Compare(fk.PkDB, parentTable.DatabasesRow.Name, false) != 0)
                {
                    fk.PkDB = parentTable.DatabasesRow.Name;
                }
                if (string.Compare(fk.PkOwner, parentTable.Owner) != 0)
                {
                    fk.PkOwner = parentTable.Owner;
                }
                if (String.Compare(fk.PkTable, parentTable.Name, false) != 0)
                {
                    fk.PkTable = parentTable.Name;
                }
                if (string.Compare(fk.MatchType, cbxMatchType.Text, false) != 0)
                {
                    fk.MatchType = cbxMatchType.Text;
                }
                if (string.Compare(fk.IsOnUpdateNull() ? "NO ACTION" : fk.OnUpdate, cbxOnUpdate.Text, false) != 0)
                {
                    fk.OnUpdate = cbxOnUpdate.Text;
                }
                if (string.Compare(fk.IsOnDeleteNull() ? "NO ACTION" : fk.OnDelete, cbxOnDelete.Text, false) != 0)
                {
                    fk.OnDelete = cbxOnDelete.Text;
                }
                if (string.Compare(fk.Deferrable, cbxDeferrable.Text, false) != 0)
                {
                    fk.Deferrable = cbxDeferrable.Text;
                }
                if (string.Compare(fk.Deferred, cbxDeferred.Text, false) != 0)
                {
                    fk.Deferred = cbxDeferred.Text;
                }

                // Setting DialogResult closes the modal dialog; every failed check above returns
                // early without it, leaving the dialog open for correction.
                DialogResult = System.Windows.Forms.DialogResult.OK;
            }
            else
            {
                Utilities.ShowError("Information not complete", "Please specify parent table and parent and child column.");
            }
        }

		#region Nested type: TableItem

		/// <summary>
		/// Wraps a table row so the parent combo shows the table name through ToString while the
		/// handlers can still reach the row itself.
		/// </summary>
		private class TableItem
		{
			public TableItem(DBSchemaDataSet.TablesRow row)
			{
				Row = row;
			}

			public DBSchemaDataSet.TablesRow Row { get; set; }

			public override string ToString()
			{
				return Row.Name;
			}
		}

		#endregion
	}
}
