/*
 * Lets the user move a table's column names between an available list and an ordered selected list
 * of at most MaxColumns, then writes the chosen order back into the caller's ColumnInfo objects.
 * The distribution flag decides, through Index, whether DistribOnIndex or OrganizeOnIndex is read
 * and written. The lists hold only names, so AcceptSelection matches columns by name. The columns
 * change only when AcceptSelection runs, which OK does before closing; Cancel leaves them as they
 * were.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.SchemaEntities;

namespace Nordemex.MPP.Netezza
{
    /// <summary>
    /// Picks and orders a table's distribution (or organizing) columns, at most four. OK writes
    /// the 1-based positions into the columns' DistribOnIndex (or OrganizeOnIndex), -1 for the
    /// others; no column means DISTRIBUTE ON RANDOM (or no ORGANIZE ON).
    /// </summary>
    public class frmChangeDistribution : Form
    {
        /// <summary>
        /// Move enforces this cap when adding. The lists filled by the constructor are not capped.
        /// </summary>
        public const int MaxColumns = 4;
        /// <summary>
        /// This is the caller's list, and AcceptSelection changes its items in place.
        /// </summary>
        private readonly List<ColumnInfo> columns;
        private readonly bool distribution;
        private readonly ListBox lstAvailable = new ListBox { Left = 10, Top = 30, Width = 170, Height = 220 };
        private readonly ListBox lstSelected = new ListBox { Left = 260, Top = 30, Width = 170, Height = 220 };

        public frmChangeDistribution(string tableName, List<ColumnInfo> columns, bool distribution, ISchemaHelper helper)
        {
            this.columns = columns;
            this.distribution = distribution;
            Text = string.Format("{0} - {1}", distribution ? helper.DistributeOnName : helper.OrganizeOnName, tableName);
            ClientSize = new System.Drawing.Size(440, 300);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            // A negative index, such as -1, marks a column as unchosen.
            foreach (ColumnInfo c in columns.Where(c => Index(c) < 0))
                lstAvailable.Items.Add(c.Name);
            // Sorting by the stored index restores the saved order. For example, columns with
            // indexes 2 and 1 appear as the index-1 column first.
            foreach (ColumnInfo c in columns.Where(c => Index(c) > -1).OrderBy(Index))
                lstSelected.Items.Add(c.Name);
            Button btnAdd = new Button { Text = ">", Left = 195, Top = 60, Width = 50 };
            Button btnRemove = new Button { Text = "<", Left = 195, Top = 95, Width = 50 };
            Button btnUp = new Button { Text = "Up", Left = 195, Top = 150, Width = 50 };
            Button btnDown = new Button { Text = "Down", Left = 195, Top = 185, Width = 50 };
            Button btnOK = new Button { Text = "OK", Left = 270, Top = 265 };
            // Cancel closes with DialogResult.Cancel without calling AcceptSelection.
            Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Left = 355, Top = 265 };
            btnAdd.Click += (s, e) => Move(lstAvailable, lstSelected);
            btnRemove.Click += (s, e) => Move(lstSelected, lstAvailable);
            btnUp.Click += (s, e) => Shift(-1);
            btnDown.Click += (s, e) => Shift(1);
            // OK has no preset DialogResult, so the columns are written first, and setting
            // DialogResult then closes the modal dialog.
            btnOK.Click += (s, e) => { AcceptSelection(); DialogResult = DialogResult.OK; };
            Controls.AddRange(new Control[] { new Label { Text = "Columns:", Left = 10, Top = 10, AutoSize = true }, lstAvailable,
                new Label { Text = distribution ? "Distribute on (RANDOM when empty):" : "Organize on:", Left = 260, Top = 10, AutoSize = true }, lstSelected,
                btnAdd, btnRemove, btnUp, btnDown, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        public ListBox.ObjectCollection SelectedColumns { get { return lstSelected.Items; } }

        private int Index(ColumnInfo c) { return distribution ? c.DistribOnIndex : c.OrganizeOnIndex; }

        private void Move(ListBox from, ListBox to)
        {
            // Does nothing when no item is selected or the selected list is already full. Moving
            // back to the available list is never capped.
            if (from.SelectedItem == null || (to == lstSelected && lstSelected.Items.Count >= MaxColumns))
                return;
            // The item is added before it is removed, because after the removal SelectedItem no
            // longer refers to it.
            to.Items.Add(from.SelectedItem);
            from.Items.Remove(from.SelectedItem);
        }

        private void Shift(int by)
        {
            int i = lstSelected.SelectedIndex;
            // Ignores a move past either end, for example Up on the first item (0 - 1 < 0).
            if (i < 0 || i + by < 0 || i + by >= lstSelected.Items.Count)
                return;
            object item = lstSelected.Items[i];
            lstSelected.Items.RemoveAt(i);
            lstSelected.Items.Insert(i + by, item);
            // Reselecting the moved item lets repeated clicks keep moving the same column.
            lstSelected.SelectedIndex = i + by;
        }

        /// <summary>Writes the chosen order into the columns.</summary>
        public void AcceptSelection()
        {
            foreach (ColumnInfo c in columns)
            {
                // For example, with the selected list [B, A], B gets 1 and A gets 2, and every
                // other column gets -1.
                int index = lstSelected.Items.IndexOf(c.Name);
                if (distribution) c.DistribOnIndex = index < 0 ? -1 : index + 1;
                else c.OrganizeOnIndex = index < 0 ? -1 : index + 1;
            }
        }
    }
}
