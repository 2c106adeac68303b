/*
 * Shows the given columns in a checked list with Up and Down buttons beside it. Move shifts the
 * selected entry one place and keeps its check mark, and SelectedColumns returns the checked
 * columns in the order currently shown. Entries are wrapped in Item so the list displays column
 * names while still holding the ColumnInfo.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using static Nordemex.MPP.Common.SchemaEntities;

namespace Nordemex.MPP.Workbench
{
    /// <summary>
    /// Picks and orders columns: the checked ones, top to bottom, come back in SelectedColumns.
    /// With initiallyChecked set, those columns start checked (all of them when selectAll).
    /// </summary>
    public class frmSelectColumns : Form
    {
        private readonly CheckedListBox lstColumns = new CheckedListBox { CheckOnClick = true };

        public frmSelectColumns(string title, List<ColumnInfo> columns, List<ColumnInfo> initiallyChecked, bool selectAll)
        {
            Panel body = new Panel();
            FlowLayoutPanel moves = new FlowLayoutPanel { Dock = DockStyle.Right, Width = 90, FlowDirection = FlowDirection.TopDown };
            Button up = new Button { Text = "Up", Width = 80 }, down = new Button { Text = "Down", Width = 80 };
            up.Click += (s, e) => Move(-1);
            down.Click += (s, e) => Move(1);
            moves.Controls.Add(up);
            moves.Controls.Add(down);
            lstColumns.Dock = DockStyle.Fill;
            body.Controls.Add(lstColumns);
            body.Controls.Add(moves);
            DialogLayout.Setup(this, title, 380, 360, body);
            foreach (ColumnInfo c in columns)
                lstColumns.Items.Add(new Item(c), selectAll || (initiallyChecked != null && initiallyChecked.Contains(c)));
        }

        public List<ColumnInfo> SelectedColumns
        {
            get { return lstColumns.CheckedItems.Cast<Item>().Select(i => i.Column).ToList(); }
        }

        private void Move(int delta)
        {
            // Example: with the third entry selected, Up gives i = 2 and j = 1. Moving the first
            // entry up or the last one down puts j out of range, and so does having no selection
            // (i = -1); in each of these cases nothing happens.
            int i = lstColumns.SelectedIndex, j = i + delta;
            if (i < 0 || j < 0 || j >= lstColumns.Items.Count)
                return;
            object item = lstColumns.Items[i];
            bool check = lstColumns.GetItemChecked(i);
            // Removing an entry drops its check state, so the state is read first and restored at
            // the new index. Reselecting j lets repeated clicks keep moving the same entry.
            lstColumns.Items.RemoveAt(i);
            lstColumns.Items.Insert(j, item);
            lstColumns.SetItemChecked(j, check);
            lstColumns.SelectedIndex = j;
        }

        private class Item
        {
            public readonly ColumnInfo Column;
            public Item(ColumnInfo column) { Column = column; }
            public override string ToString() { return Column.Name; }
        }
    }
}
