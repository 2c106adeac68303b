/*
 * Lists a table's columns with the key's columns first and checked, lets the user check and
 * reorder them, and on OK checks the name and writes the key into the typed schema DataSet. The
 * key row may be detached (a new key) or already in UniqueConstraints; a detached row is added
 * only on OK, so Cancel leaves the schema without it. The key's columns are rewritten as a whole:
 * each of its current column rows is deleted, and one row per checked item is added, with Sequence
 * counted from 0 in list order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Nordemex.MPP.Data;

namespace Nordemex.MPP.Workbench
{
    /// <summary>
    /// Edits a unique key of a designer table: its name and its columns, in key order. OK writes the
    /// name, adds a new (detached) key row to the schema and replaces its column rows.
    /// </summary>
    public class frmEditUK : Form
    {
        private readonly DBSchemaDataSet ds;
        private readonly DBSchemaDataSet.UniqueConstraintsRow ukRow;
        private readonly TextBox edtName = new TextBox();
        private readonly CheckedListBox lstColumns = new CheckedListBox { CheckOnClick = true };

        public frmEditUK(DBSchemaDataSet ds, DBSchemaDataSet.UniqueConstraintsRow ukRow)
        {
            this.ds = ds;
            this.ukRow = ukRow;
            Text = "Unique Key";
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(360, 330);
            Controls.Add(new Label { Text = "Name", Bounds = new Rectangle(12, 15, 60, 20) });
            edtName.Bounds = new Rectangle(80, 12, 268, 22);
            edtName.Text = ukRow.IsNameNull() ? string.Empty : ukRow.Name;
            Controls.Add(edtName);
            Controls.Add(new Label { Text = "Columns (checked, in key order)", Bounds = new Rectangle(12, 44, 250, 20) });
            lstColumns.Bounds = new Rectangle(12, 66, 256, 220);
            Controls.Add(lstColumns);
            Button btnUp = new Button { Text = "Up", Bounds = new Rectangle(274, 66, 75, 24) };
            Button btnDown = new Button { Text = "Down", Bounds = new Rectangle(274, 96, 75, 24) };
            btnUp.Click += delegate { MoveColumn(-1); };
            btnDown.Click += delegate { MoveColumn(1); };
            Controls.Add(btnUp);
            Controls.Add(btnDown);
            Button btnOK = new Button { Text = "OK", Bounds = new Rectangle(192, 296, 75, 24) };
            Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Bounds = new Rectangle(273, 296, 75, 24) };
            btnOK.Click += btnOK_Click;
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;

            // key columns first, in their order, then the other columns of the table in theirs
            List<string> keyColumns = new List<string>();
            // A detached row has no column rows to read. Otherwise only current rows are read,
            // ordered by Sequence, so column rows deleted earlier are not shown.
            if (ukRow.RowState != DataRowState.Detached)
                foreach (DBSchemaDataSet.UniqueConstraintColumnsRow col in ds.UniqueConstraintColumns.Select(string.Format("ParentID = {0}", ukRow.ID), "Sequence", DataViewRowState.CurrentRows))
                    keyColumns.Add(col.Name);
            foreach (string name in keyColumns)
                lstColumns.Items.Add(name, true);
            // With table columns a, b, c, d in AttNumber order and key columns c then a, the list
            // becomes c (checked), a (checked), b, d.
            foreach (DBSchemaDataSet.TableColumnsRow col in ds.TableColumns.Select(string.Format("ParentID = {0}", ukRow.ParentID), "AttNumber", DataViewRowState.CurrentRows))
                if (!keyColumns.Contains(col.Name))
                    lstColumns.Items.Add(col.Name, false);
        }

        /// <summary>
        /// Moves the selected item one place up or down, and does nothing with no selection or at
        /// either end. Insert adds an unchecked item, so the check state is saved before RemoveAt
        /// and restored at the new index.
        /// </summary>
        private void MoveColumn(int offset)
        {
            int i = lstColumns.SelectedIndex;
            if (i < 0 || i + offset < 0 || i + offset >= lstColumns.Items.Count)
                return;
            object item = lstColumns.Items[i];
            bool isChecked = lstColumns.GetItemChecked(i);
            lstColumns.Items.RemoveAt(i);
            lstColumns.Items.Insert(i + offset, item);
            lstColumns.SetItemChecked(i + offset, isChecked);
            lstColumns.SelectedIndex = i + offset;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string name = edtName.Text.Trim();
            if (name.Length == 0 || lstColumns.CheckedItems.Count == 0)
            {
                MessageBox.Show(this, "The unique key needs a name and at least one column.", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Names are compared ignoring case, only among keys of the same table; the edited key
            // itself is skipped, so saving it under its own name passes.
            foreach (DBSchemaDataSet.UniqueConstraintsRow other in ds.UniqueConstraints.Select(string.Format("ParentID = {0}", ukRow.ParentID), null, DataViewRowState.CurrentRows))
                if (other != ukRow && string.Compare(other.Name, name, true) == 0)
                {
                    MessageBox.Show(this, string.Format("The table already has a unique key named `{0}`.", name), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

            ukRow.Name = name;
            // The key row joins its table before its column rows are added, so those rows refer to
            // a row that is in the schema.
            if (ukRow.RowState == DataRowState.Detached)
                ds.UniqueConstraints.AddUniqueConstraintsRow(ukRow);
            // Deleting a column row added since the last accept removes it outright; any other row
            // stays as a Deleted row until changes are accepted.
            foreach (DataRow old in ds.UniqueConstraintColumns.Select(string.Format("ParentID = {0}", ukRow.ID), null, DataViewRowState.CurrentRows))
                old.Delete();
            int sequence = 0;
            // CheckedItems follows list order, so the Up/Down order becomes Sequence: with c and a
            // checked in that order, c gets 0 and a gets 1.
            foreach (object column in lstColumns.CheckedItems)
                ds.UniqueConstraintColumns.AddUniqueConstraintColumnsRow(ukRow, sequence++, column.ToString());
            DialogResult = DialogResult.OK;
        }
    }
}
