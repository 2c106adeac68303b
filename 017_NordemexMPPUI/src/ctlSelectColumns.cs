/*
 * Lets the user split a table's columns into an available list and an ordered selected list.
 * SetData fills both from a master column list, which afterwards also fixes the order of the
 * available side. The buttons and double-clicks call Move and Shift, and each change they make
 * goes through Changed, which refreshes the right title and raises SelectedListChanged.
 * SelectedColumns and SelectedColumnsSQL read the right list in its shown order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.SchemaEntities;

namespace Nordemex.MPP.Data
{
    /// <summary>
    /// Two lists of columns, available and selected, with buttons to move columns between them
    /// and (optionally) to reorder the selected ones. RightPaneTitle may hold {0} for the number
    /// of selected columns.
    /// </summary>
    public class ctlSelectColumns : UserControl
    {
        /// <summary>
        /// Raised after SetData and after each move or reorder that changed something.
        /// </summary>
        public event EventHandler SelectedListChanged;

        private GroupBox grpLeft = new GroupBox(), grpRight = new GroupBox();
        private ListBox lbxLeft = new ListBox { Dock = DockStyle.Fill, DisplayMember = "Name", IntegralHeight = false };
        private ListBox lbxRight = new ListBox { Dock = DockStyle.Fill, DisplayMember = "Name", IntegralHeight = false };
        private Button btnAdd = new Button { Text = ">" }, btnAddAll = new Button { Text = ">>" }, btnRemove = new Button { Text = "<" }, btnRemoveAll = new Button { Text = "<<" };
        private Button btnUp = new Button { Text = "Up" }, btnDown = new Button { Text = "Down" };
        private string rightTitle = string.Empty;
        /// <summary>
        /// Master list from SetData; it fixes the order the left list is restored to.
        /// </summary>
        private List<ColumnInfo> allColumns = new List<ColumnInfo>();

        public ctlSelectColumns()
        {
            grpLeft.Controls.Add(lbxLeft);
            grpRight.Controls.Add(lbxRight);
            Controls.AddRange(new Control[] { grpLeft, grpRight, btnAdd, btnAddAll, btnRemove, btnRemoveAll, btnUp, btnDown });
            EnableMultiSelect = true;
            btnAdd.Click += delegate { Move(lbxLeft, lbxRight, false); };
            btnAddAll.Click += delegate { Move(lbxLeft, lbxRight, true); };
            btnRemove.Click += delegate { Move(lbxRight, lbxLeft, false); };
            btnRemoveAll.Click += delegate { Move(lbxRight, lbxLeft, true); };
            btnUp.Click += delegate { Shift(-1); };
            btnDown.Click += delegate { Shift(1); };
            lbxLeft.DoubleClick += delegate { Move(lbxLeft, lbxRight, false); };
            lbxRight.DoubleClick += delegate { Move(lbxRight, lbxLeft, false); };
            Size = new Size(449, 140);
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            // Two equal group widths share what is left after the 40-pixel arrow column, the
            // optional 50-pixel Up/Down column and 12 pixels of gaps; at the default 449 pixels
            // wide without Up/Down, w is (449 - 40 - 0 - 12) / 2 = 198.
            int bw = 40, right = ShowUpDownButtons ? 50 : 0, w = (Width - bw - right - 12) / 2;
            grpLeft.Bounds = new Rectangle(0, 0, w, Height);
            // The right group starts after the arrow column and a 6-pixel gap on each side, at 198
            // + 52 = 250 in that example.
            grpRight.Bounds = new Rectangle(w + bw + 12, 0, w, Height);
            int y = 16;
            // Arrow buttons stack 27 pixels apart from y = 16, centred in the gap between the
            // groups.
            foreach (var b in new[] { btnAdd, btnAddAll, btnRemove, btnRemoveAll })
            {
                b.Bounds = new Rectangle(w + 6, y, bw, 23);
                y += 27;
            }
            // Up and Down sit in the right-hand column, 4 pixels in from its left edge.
            btnUp.Bounds = new Rectangle(Width - right + 4, 16, right - 4, 23);
            btnDown.Bounds = new Rectangle(Width - right + 4, 43, right - 4, 23);
        }

        [DefaultValue(true)]
        public bool EnableMultiSelect
        {
            // Read from the left list alone; the setter keeps both lists in the same mode.
            get { return lbxLeft.SelectionMode == SelectionMode.MultiExtended; }
            set { lbxLeft.SelectionMode = lbxRight.SelectionMode = value ? SelectionMode.MultiExtended : SelectionMode.One; }
        }

        public bool ShowUpDownButtons
        {
            get { return btnUp.Visible; }
            // Layout is redone at once because the group widths depend on this column.
            set { btnUp.Visible = btnDown.Visible = value; PerformLayout(); }
        }

        public string LeftPaneTitle { get { return grpLeft.Text; } set { grpLeft.Text = value; } }

        public string RightPaneTitle
        {
            get { return rightTitle; }
            // Null becomes empty so UpdateTitle can call Contains.
            set { rightTitle = value ?? string.Empty; UpdateTitle(); }
        }

        private void UpdateTitle()
        {
            // Format runs only when {0} is present, so other titles are shown as they are;
            // "Selected ({0})" with three items reads "Selected (3)".
            grpRight.Text = rightTitle.Contains("{0}") ? string.Format(rightTitle, lbxRight.Items.Count) : rightTitle;
        }

        public List<ColumnInfo> SelectedColumns
        {
            // Each call returns a new list, so changing it does not change the control.
            get { return lbxRight.Items.Cast<ColumnInfo>().ToList(); }
        }

        public List<ColumnInfo> NotSelectedColumns
        {
            get { return lbxLeft.Items.Cast<ColumnInfo>().ToList(); }
        }

        /// <summary>The selected columns as a comma-separated list of (quoted where needed) names.</summary>
        public string SelectedColumnsSQL(bool isLowerCaseServer, bool isCaseSensitiveServer, bool forceQuotes)
        {
            return string.Join(", ", SelectedColumns.Select(c => SqlUtils.GetQuotedIdentifier(c.Name, forceQuotes, isLowerCaseServer, isCaseSensitiveServer)));
        }

        /// <summary>Shows all columns; those named in selected (matched by name) go to the right, in that order.</summary>
        public void SetData(List<ColumnInfo> columns, List<ColumnInfo> selected)
        {
            // Null columns give an empty control.
            allColumns = columns ?? new List<ColumnInfo>();
            lbxLeft.Items.Clear();
            lbxRight.Items.Clear();
            // Matching is by Name, so selected may hold other ColumnInfo instances than columns;
            // the right list gets the instances from columns, which the reordering in Move relies
            // on when they come back.
            var names = new HashSet<string>((selected ?? new List<ColumnInfo>()).Select(c => c.Name));
            foreach (var c in (selected ?? new List<ColumnInfo>()))
            {
                var col = allColumns.FirstOrDefault(a => a.Name == c.Name);
                // Selected names missing from columns are dropped.
                if (col != null) lbxRight.Items.Add(col);
            }
            foreach (var c in allColumns.Where(a => !names.Contains(a.Name)))
                lbxLeft.Items.Add(c);
            Changed();
        }

        private void Move(ListBox from, ListBox to, bool all)
        {
            // Items are copied first because removing from from.Items also changes
            // from.SelectedItems during the loop.
            var items = (all ? from.Items.Cast<object>() : from.SelectedItems.Cast<object>()).ToList();
            if (items.Count == 0) return;
            foreach (var i in items)
            {
                from.Items.Remove(i);
                // Moved items go to the end of the target, so columns added to the right keep the
                // order in which they were picked.
                to.Items.Add(i);
            }
            if (to == lbxLeft)
            {
                // Available columns keep the table order.
                var ordered = allColumns.Where(c => lbxLeft.Items.Contains(c)).Cast<object>().ToArray();
                lbxLeft.Items.Clear();
                lbxLeft.Items.AddRange(ordered);
            }
            Changed();
        }

        private void Shift(int delta)
        {
            // With several items selected, SelectedIndex is the lowest, and only that item moves.
            int i = lbxRight.SelectedIndex, j = i + delta;
            // Nothing happens with no selection or at either end: Up on the first item gives j =
            // -1.
            if (i < 0 || j < 0 || j >= lbxRight.Items.Count) return;
            object item = lbxRight.Items[i];
            lbxRight.Items.RemoveAt(i);
            lbxRight.Items.Insert(j, item);
            // Selection is cleared first so in multi-select mode only the moved item ends up
            // selected.
            lbxRight.ClearSelected();
            lbxRight.SelectedIndex = j;
            Changed();
        }

        private void Changed()
        {
            UpdateTitle();
            if (SelectedListChanged != null)
                SelectedListChanged(this, EventArgs.Empty);
        }
    }
}
