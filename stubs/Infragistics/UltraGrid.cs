// Stand-in for the Infragistics WinForms grid library (Infragistics.Win.UltraWinGrid.UltraGrid).
// The grid is a plain Control (callers tell it apart from DataGridView by type) that shows its bound
// list through a private DataGridView in virtual mode; rows, filtering, sorting and selection are kept here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    public class UltraGrid : Control, ISupportInitialize
    {
        internal readonly View view;
        internal readonly List<UltraGridRow> allRows = new List<UltraGridRow>();
        readonly List<UltraGridRow> shown = new List<UltraGridRow>();
        object dataSource;
        IBindingList boundList;
        bool rebindPending;
        SelectedCellsCollection selection;
        HashSet<long> selectedKeys;

        public UltraGrid()
        {
            view = new View(this);
            DisplayLayout = new UltraGridLayout(this);
            Rows = new RowsCollection(this);
            Selected = new Selected(this);
            ActiveColScrollRegion = new ColScrollRegion(this);
            Controls.Add(view);
        }

        public event CellDataErrorEventHandler CellDataError;
        public event DoubleClickCellEventHandler DoubleClickCell;
        public event DoubleClickHeaderEventHandler DoubleClickHeader;
        public event AfterSelectChangeEventHandler AfterSelectChange;
        public event BeforeSortChangeEventHandler BeforeSortChange;
        public event InitializeRowEventHandler InitializeRow;
        public event FilterRowEventHandler FilterRow;
        /// <summary>Raised once a new data source is bound and its columns are laid out.</summary>
        public event EventHandler InitializeLayout;

        public UltraGridLayout DisplayLayout { get; private set; }
        /// <summary>Asked before each data cell is drawn (as a CellUIElement).</summary>
        public IUIElementDrawFilter DrawFilter { get; set; }
        public RowsCollection Rows { get; private set; }
        public Selected Selected { get; private set; }
        public ColScrollRegion ActiveColScrollRegion { get; private set; }

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                Bind(true);
            }
        }

        /// <summary>The row of the current cell, or null.</summary>
        public UltraGridRow ActiveRow
        {
            // ActiveRow has no setter here, while UltraGrid's ActiveRow can also be set to make a
            // row active.
            get
            {
                int r = view.CurrentCellAddress.Y;
                return r >= 0 && r < shown.Count ? shown[r] : null;
            }
        }

        /// <summary>Reads the data source again: rows are rebuilt, initialized, filtered and sorted.</summary>
        public void DataBind()
        {
            Bind(false);
        }

        /// <summary>
        /// Every action is treated as a copy of the selected cells to the clipboard, as
        /// tab-separated text with one line per row, and false comes back when nothing is selected;
        /// UltraGrid performs the action it is given.
        /// </summary>
        public bool PerformAction(UltraGridAction action)
        {
            bool withHeaders = (DisplayLayout.Override.AllowMultiCellOperations & AllowMultiCellOperation.CopyWithHeaders) != 0;
            SelectedCellsCollection cells = Selected.Cells;
            if (cells.Count == 0)
                return false;
            var text = new System.Text.StringBuilder();
            if (withHeaders)
                text.AppendLine(string.Join("\t", cells.Select(c => c.Column).Distinct().Select(c => c.Header.Caption)));
            foreach (var row in cells.GroupBy(c => c.Row.viewIndex))
                text.AppendLine(string.Join("\t", row.Select(c => c.Value == null || c.Value == DBNull.Value ? string.Empty : c.Text)));
            Clipboard.SetDataObject(new DataObject(text.ToString()), true);
            return true;
        }

        public void BeginInit() { }

        public void EndInit()
        {
            ApplySettings();
        }

        /// <summary>
        /// Only band 0 is built, from the properties of the list items, so child lists are not
        /// shown as bands, unlike UltraGrid, which shows related lists as child bands.
        /// </summary>
        void Bind(bool newSource)
        {
            IList list = dataSource == null ? null : ListBindingHelper.GetList(dataSource, null) as IList;
            if (boundList != null)
                boundList.ListChanged -= BoundList_ListChanged;
            boundList = list as IBindingList;
            if (boundList != null)
                boundList.ListChanged += BoundList_ListChanged;
            PropertyDescriptorCollection props = list == null ? new PropertyDescriptorCollection(null) : ListBindingHelper.GetListItemProperties(list);
            UltraGridBand band = DisplayLayout.Bands[0];
            if (newSource || !props.Cast<PropertyDescriptor>().Select(p => p.Name).SequenceEqual(band.Columns.Select(c => c.Key)))
                BuildColumns(band, props, list);
            allRows.Clear();
            if (list != null)
                for (int i = 0; i < list.Count; i++)
                    allRows.Add(new UltraGridRow(this, i, list[i]));
            foreach (UltraGridRow row in allRows)
                InitializeRow?.Invoke(this, new InitializeRowEventArgs(row));
            ApplySettings();
            RefreshView();
            if (newSource)
                InitializeLayout?.Invoke(this, EventArgs.Empty);
        }

        void BuildColumns(UltraGridBand band, PropertyDescriptorCollection props, IList list)
        {
            view.RowCount = 0;
            view.Columns.Clear();
            band.Columns.items.Clear();
            band.SortedColumns.items.Clear();
            System.Data.DataTable table = (list as System.Data.DataView)?.Table;
            foreach (PropertyDescriptor pd in props)
            {
                string caption = table != null && table.Columns.Contains(pd.Name) ? table.Columns[pd.Name].Caption : pd.DisplayName;
                var col = new UltraGridColumn(this, band.Columns.Count, pd, caption);
                col.viewColumn = typeof(Image).IsAssignableFrom(pd.PropertyType) ? (DataGridViewColumn)new DataGridViewImageColumn() : new DataGridViewTextBoxColumn();
                col.viewColumn.HeaderText = caption;
                col.viewColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                band.Columns.items.Add(col);
                view.Columns.Add(col.viewColumn);
            }
        }

        /// <summary>
        /// Each batch of changes here rebuilds every row object and raises InitializeRow for all of
        /// them, so UltraGridRow references held from before go stale, while UltraGrid updates the
        /// rows that changed. Changes made before the handle exists are skipped and reread in
        /// OnHandleCreated only if the row count differs.
        /// </summary>
        void BoundList_ListChanged(object sender, ListChangedEventArgs e)
        {
            // Changes made while the list is filled come together: one rebind once they are done.
            if (rebindPending || !IsHandleCreated)
                return;
            rebindPending = true;
            BeginInvoke((Action)(() => { rebindPending = false; Bind(false); }));
        }

        /// <summary>Raises FilterRow for every row, then shows the rows kept, in the band's sort order.</summary>
        void RefreshView()
        {
            bool hide = DisplayLayout.Override.RowFilterAction == RowFilterAction.HideFilteredOutRows || DisplayLayout.Override.RowFilterAction == RowFilterAction.Default;
            shown.Clear();
            foreach (UltraGridRow row in allRows)
            {
                row.viewIndex = -1;
                var e = new FilterRowEventArgs(row);
                FilterRow?.Invoke(this, e);
                row.FilteredOut = e.RowFilteredOut;
                if (!(e.RowFilteredOut && hide))
                    shown.Add(row);
            }
            IOrderedEnumerable<UltraGridRow> sorted = null;
            foreach (UltraGridColumn c in DisplayLayout.Bands[0].SortedColumns.items)
            {
                UltraGridColumn col = c;
                Func<UltraGridRow, object> key = r => r.Cells[col].Value;
                bool desc = col.SortIndicator == SortIndicator.Descending;
                sorted = sorted == null ? (desc ? shown.OrderByDescending(key, ValueComparer.Instance) : shown.OrderBy(key, ValueComparer.Instance))
                    : (desc ? sorted.ThenByDescending(key, ValueComparer.Instance) : sorted.ThenBy(key, ValueComparer.Instance));
            }
            if (sorted != null)
            {
                List<UltraGridRow> order = sorted.ToList();
                shown.Clear();
                shown.AddRange(order);
            }
            for (int i = 0; i < shown.Count; i++)
                shown[i].viewIndex = i;
            view.RowCount = 0;
            if (view.Columns.Count > 0)
                view.RowCount = shown.Count;
            selection = null;
            view.Invalidate();
        }

        internal void Sort(UltraGridColumn column, bool descending, bool add)
        {
            UltraGridBand band = DisplayLayout.Bands[0];
            var e = new BeforeSortChangeEventArgs();
            BeforeSortChange?.Invoke(this, e);
            if (e.Cancel)
                return;
            if (!add)
            {
                foreach (UltraGridColumn c in band.SortedColumns.items)
                    c.SortIndicator = SortIndicator.None;
                band.SortedColumns.items.Clear();
            }
            band.SortedColumns.items.Remove(column);
            band.SortedColumns.items.Add(column);
            column.SortIndicator = descending ? SortIndicator.Descending : SortIndicator.Ascending;
            RefreshView();
        }

        /// <summary>Copies the layout settings onto the inner view.</summary>
        void ApplySettings()
        {
            UltraGridOverride o = DisplayLayout.Override;
            bool rowSelect = o.CellClickAction == CellClickAction.RowSelect;
            view.SelectionMode = rowSelect ? DataGridViewSelectionMode.FullRowSelect : DataGridViewSelectionMode.CellSelect;
            SelectType st = rowSelect ? o.SelectTypeRow : o.SelectTypeCell;
            view.MultiSelect = st != SelectType.Single && st != SelectType.None;
            view.RowHeadersVisible = o.RowSelectors != DefaultableBoolean.False;
            view.DefaultCellStyle.WrapMode = o.CellMultiLine == DefaultableBoolean.True ? DataGridViewTriState.True : DataGridViewTriState.False;
            view.ColumnHeadersDefaultCellStyle.WrapMode = o.WrapHeaderText == DefaultableBoolean.True ? DataGridViewTriState.True : DataGridViewTriState.False;
            view.AutoSizeRowsMode = o.RowSizing == RowSizing.AutoFree || o.RowSizing == RowSizing.AutoFixed ? DataGridViewAutoSizeRowsMode.DisplayedCells : DataGridViewAutoSizeRowsMode.None;
            if (!o.RowAlternateAppearance.BackColor.IsEmpty)
                view.AlternatingRowsDefaultCellStyle.BackColor = o.RowAlternateAppearance.BackColor;
            if (o.HeaderAppearance != null && o.HeaderAppearance.TextHAlign != HAlign.Default)
                view.ColumnHeadersDefaultCellStyle.Alignment = o.HeaderAppearance.TextHAlign == HAlign.Left ? DataGridViewContentAlignment.MiddleLeft
                    : o.HeaderAppearance.TextHAlign == HAlign.Center ? DataGridViewContentAlignment.MiddleCenter : DataGridViewContentAlignment.MiddleRight;
            view.BorderStyle = DisplayLayout.BorderStyle == UIElementBorderStyle.None ? BorderStyle.None : BorderStyle.FixedSingle;
        }

        internal void SelectRows(UltraGridRow[] rows)
        {
            if (rows.Length == allRows.Count && view.MultiSelect)
            {
                view.SelectAll();
                return;
            }
            foreach (UltraGridRow r in rows)
                if (r.viewIndex >= 0)
                    for (int c = 0; c < view.ColumnCount; c++)
                        view[c, r.viewIndex].Selected = true;
        }

        internal SelectedCellsCollection SelectedCellsSnapshot()
        {
            // Mono's DataGridView.SelectAll raises no SelectionChanged: a snapshot of another size is stale.
            if (selection == null || selection.Count != view.SelectedCells.Count)
            {
                var list = new List<UltraGridCell>();
                selectedKeys = new HashSet<long>();
                foreach (DataGridViewCell c in view.SelectedCells)
                    if (c.RowIndex >= 0 && c.RowIndex < shown.Count && c.ColumnIndex >= 0)
                    {
                        list.Add(shown[c.RowIndex].Cells[c.ColumnIndex]);
                        selectedKeys.Add(((long)c.RowIndex << 32) | (uint)c.ColumnIndex);
                    }
                list.Sort((a, b) => a.Row.viewIndex != b.Row.viewIndex ? a.Row.viewIndex.CompareTo(b.Row.viewIndex) : a.Column.Index.CompareTo(b.Column.Index));
                selection = new SelectedCellsCollection(list);
            }
            return selection;
        }

        internal bool IsCellSelected(int viewRow, int column)
        {
            SelectedCellsSnapshot();
            return viewRow >= 0 && selectedKeys.Contains(((long)viewRow << 32) | (uint)column);
        }

        /// <summary>Hit test for DisplayLayout.UIElement: header text, cell text, the data area or the grid.</summary>
        internal UIElement ElementAt(Point p)
        {
            UIElement root = DisplayLayout.UIElement;
            root.Rect = ClientRectangle;
            if (!root.Rect.Contains(p))
                return null;
            DataGridView.HitTestInfo ht = view.HitTest(p.X - view.Left, p.Y - view.Top);
            Rectangle r;
            if (ht.Type == DataGridViewHitTestType.ColumnHeader && ht.ColumnIndex >= 0)
            {
                UltraGridColumn col = DisplayLayout.Bands[0].Columns[ht.ColumnIndex];
                r = view.GetCellDisplayRectangle(ht.ColumnIndex, -1, false);
                var header = new HeaderUIElement(root, col.Header) { Rect = r };
                return new TextUIElement(header, col.Header.Caption) { Rect = r };
            }
            var region = new RowColRegionIntersectionUIElement(root) { Rect = view.DisplayRectangle };
            if (ht.Type == DataGridViewHitTestType.Cell && ht.RowIndex >= 0 && ht.RowIndex < shown.Count)
            {
                UltraGridCell cell = shown[ht.RowIndex].Cells[ht.ColumnIndex];
                r = view.GetCellDisplayRectangle(ht.ColumnIndex, ht.RowIndex, false);
                return new TextUIElement(new CellUIElement(region, cell) { Rect = r }, cell.Text) { Rect = r };
            }
            return region;
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            ApplySettings();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (boundList != null && allRows.Count != boundList.Count)
                Bind(false);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            view.Focus();
        }

        protected override void OnContextMenuStripChanged(EventArgs e)
        {
            base.OnContextMenuStripChanged(e);
            view.ContextMenuStrip = ContextMenuStrip;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && boundList != null)
                boundList.ListChanged -= BoundList_ListChanged;
            base.Dispose(disposing);
        }

        /// <summary>Orders values of one column: nulls first, then by IComparable, else by text.</summary>
        class ValueComparer : IComparer<object>
        {
            internal static readonly ValueComparer Instance = new ValueComparer();
            public int Compare(object x, object y)
            {
                bool xn = x == null || x == DBNull.Value, yn = y == null || y == DBNull.Value;
                if (xn || yn)
                    return xn == yn ? 0 : (xn ? -1 : 1);
                if (x is IComparable && x.GetType() == y.GetType())
                    return ((IComparable)x).CompareTo(y);
                return string.Compare(x.ToString(), y.ToString(), StringComparison.CurrentCulture);
            }
        }

        /// <summary>The DataGridView that draws the grid; its input is passed on as the grid's own.</summary>
        internal class View : DataGridView
        {
            readonly UltraGrid grid;

            internal View(UltraGrid grid)
            {
                this.grid = grid;
                Dock = DockStyle.Fill;
                VirtualMode = true;
                // The view is read-only, so no cell can be edited, while UltraGrid cells are
                // editable unless the layout forbids it.
                ReadOnly = true;
                AllowUserToAddRows = false;
                AllowUserToDeleteRows = false;
                AllowUserToOrderColumns = true;
                BackgroundColor = SystemColors.Window;
                MouseDown += (s, e) => grid.OnMouseDown(e);
                MouseUp += (s, e) => grid.OnMouseUp(e);
                MouseMove += (s, e) => grid.OnMouseMove(e);
                MouseClick += (s, e) => grid.OnMouseClick(e);
                MouseDoubleClick += (s, e) => grid.OnMouseDoubleClick(e);
                KeyDown += (s, e) => grid.OnKeyDown(e);
                KeyUp += (s, e) => grid.OnKeyUp(e);
                KeyPress += (s, e) => grid.OnKeyPress(e);
            }

            UltraGridColumn Column(int index) { return grid.DisplayLayout.Bands[0].Columns[index]; }

            protected override void OnCellValueNeeded(DataGridViewCellValueEventArgs e)
            {
                base.OnCellValueNeeded(e);
                if (e.RowIndex < grid.shown.Count)
                    e.Value = grid.shown[e.RowIndex].Cells[e.ColumnIndex].Value;
            }

            protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
            {
                base.OnCellFormatting(e);
                if (e.RowIndex < 0 || e.RowIndex >= grid.shown.Count || e.ColumnIndex < 0)
                    return;
                UltraGridRow row = grid.shown[e.RowIndex];
                UltraGridCell cell = row.Cells[e.ColumnIndex];
                UltraGridOverride o = grid.DisplayLayout.Override;
                if (!(Columns[e.ColumnIndex] is DataGridViewImageColumn))
                {
                    e.Value = cell.Column.GetText(e.Value);
                    e.FormattingApplied = true;
                }
                if (row.HasCellAppearance)
                    SetColors(e.CellStyle, row.CellAppearance.BackColor, row.CellAppearance.ForeColor);
                if (row.FilteredOut)
                    SetColors(e.CellStyle, o.FilteredOutRowAppearance.BackColor,
                        o.RowFilterAction == RowFilterAction.DisableFilteredOutRows ? SystemColors.GrayText : o.FilteredOutRowAppearance.ForeColor);
                IValueAppearance va = cell.Column.ValueBasedAppearance;
                if (va != null)
                {
                    var data = new AppearanceData { BackColor = e.CellStyle.BackColor, ForeColor = e.CellStyle.ForeColor };
                    var flags = AppearancePropFlags.BackColor | AppearancePropFlags.ForeColor;
                    va.ResolveAppearance(ref data, ref flags, cell.Value, cell);
                    SetColors(e.CellStyle, data.BackColor, data.ForeColor);
                }
            }

            protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
            {
                base.OnCellPainting(e);
                IUIElementDrawFilter filter = grid.DrawFilter;
                if (filter == null || e.Handled || e.RowIndex < 0 || e.ColumnIndex < 0 || e.RowIndex >= grid.shown.Count)
                    return;
                var p = new UIElementDrawParams { Graphics = e.Graphics,
                    Element = new CellUIElement(null, grid.shown[e.RowIndex].Cells[e.ColumnIndex]) { Rect = e.CellBounds } };
                // The draw filter is asked only about data cells and only for the
                // BeforeDrawElement phase, while UltraGrid offers it every element and phase.
                if ((filter.GetPhasesToFilter(ref p) & DrawPhase.BeforeDrawElement) != 0 && filter.DrawElement(DrawPhase.BeforeDrawElement, ref p))
                    e.Handled = true;
            }

            static void SetColors(DataGridViewCellStyle style, Color back, Color fore)
            {
                if (!back.IsEmpty)
                    style.BackColor = back;
                if (!fore.IsEmpty)
                    style.ForeColor = fore;
            }

            protected override void OnRowPostPaint(DataGridViewRowPostPaintEventArgs e)
            {
                base.OnRowPostPaint(e);
                RowSelectorNumberStyle ns = grid.DisplayLayout.Override.RowSelectorNumberStyle;
                if (!RowHeadersVisible || ns == RowSelectorNumberStyle.None || ns == RowSelectorNumberStyle.Default || e.RowIndex >= grid.shown.Count)
                    return;
                int n = ns == RowSelectorNumberStyle.VisibleIndex ? e.RowIndex + 1 : grid.shown[e.RowIndex].Index + 1;
                var r = new Rectangle(e.RowBounds.Left, e.RowBounds.Top, RowHeadersWidth - 2, e.RowBounds.Height);
                TextRenderer.DrawText(e.Graphics, n.ToString(), Font, r, SystemColors.ControlText, TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
            }

            protected override void OnColumnHeaderMouseClick(DataGridViewCellMouseEventArgs e)
            {
                base.OnColumnHeaderMouseClick(e);
                HeaderClickAction a = grid.DisplayLayout.Override.HeaderClickAction;
                if (e.Button == MouseButtons.Left && a != HeaderClickAction.Select)
                {
                    UltraGridColumn col = Column(e.ColumnIndex);
                    bool add = a == HeaderClickAction.SortMulti && (ModifierKeys & Keys.Shift) != 0;
                    grid.Sort(col, col.SortIndicator == SortIndicator.Ascending, add);
                }
            }

            protected override void OnColumnHeaderMouseDoubleClick(DataGridViewCellMouseEventArgs e)
            {
                base.OnColumnHeaderMouseDoubleClick(e);
                grid.DoubleClickHeader?.Invoke(grid, new DoubleClickHeaderEventArgs(Column(e.ColumnIndex).Header));
            }

            protected override void OnCellDoubleClick(DataGridViewCellEventArgs e)
            {
                base.OnCellDoubleClick(e);
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && e.RowIndex < grid.shown.Count)
                    grid.DoubleClickCell?.Invoke(grid, new DoubleClickCellEventArgs(grid.shown[e.RowIndex].Cells[e.ColumnIndex]));
            }

            protected override void OnSelectionChanged(EventArgs e)
            {
                base.OnSelectionChanged(e);
                grid.selection = null;
                grid.AfterSelectChange?.Invoke(grid, new AfterSelectChangeEventArgs());
            }

            protected override void OnDataError(bool displayErrorDialogIfNoHandler, DataGridViewDataErrorEventArgs e)
            {
                var args = new CellDataErrorEventArgs();
                grid.CellDataError?.Invoke(grid, args);
                e.ThrowException = false;
                e.Cancel = true;
            }
        }
    }
}
