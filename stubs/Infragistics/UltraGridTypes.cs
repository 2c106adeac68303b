// Stand-in for the Infragistics WinForms grid library (Infragistics.Win.UltraWinGrid): layout, override,
// bands, columns, rows, cells, selections, UI elements, event arguments and enums the callers use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// Imitates the UltraWinGrid object model on top of a WinForms DataGridView that the grid
    /// exposes through its view field. The layout builds one override and a single band. Columns
    /// read and write the width, visibility and sort glyph of their DataGridView column. Rows and
    /// cells read values from the bound list object through a PropertyDescriptor. Sorting,
    /// selection and scrolling are handed on to the grid object.
    /// </summary>
    public enum AllowAddNew { Default, Yes, No }
    public enum CellClickAction { Default, Edit, RowSelect, CellSelect }
    public enum ColumnAutoSizeMode { Default, None, VisibleRows, SiblingRowsOnly, AllRowsInBand }
    public enum HeaderClickAction { Default, Select, SortSingle, SortMulti }
    public enum SelectType { Default, None, Single, Extended }
    public enum ScrollBounds { ScrollToLastItem, ScrollToFill }
    public enum ScrollStyle { Default, Deferred, Immediate }
    public enum ViewStyle { SingleBand, MultiBand }
    public enum ViewStyleBand { Vertical, Horizontal, OutlookGroupBy }
    public enum RowSelectorHeaderStyle { Default, None, ExtendFirstColumn, SeparateElement, ColumnChooserButton }
    public enum RowSelectorNumberStyle { Default, None, RowIndex, VisibleIndex, ListIndex }
    public enum RowSizing { Default, Fixed, Free, AutoFixed, AutoFree }
    [Flags] public enum AllowMultiCellOperation { Default = 0, Copy = 1, CopyWithHeaders = 2 }
    // The int values are stored in the workbench settings (see GridUtils).
    public enum FilterUIType { Default, HeaderIcons, FilterRow }
    public enum RowFilterAction { Default, AppearancesOnly, DisableFilteredOutRows, HideFilteredOutRows }
    public enum AllowRowSummaries { Default, False, True, SingleSummary }
    public enum GroupBySummaryDisplayStyle { Default, Text, SummaryCells }
    [Flags] public enum SummaryDisplayAreas { Default = 0, None = 1, Top = 2, Bottom = 4, InGroupByRows = 8 }
    public enum PerformAutoSizeType { None, VisibleRows, AllRowsInBand }
    public enum SortIndicator { None, Ascending, Descending, Disabled }
    public enum UltraGridAction { Copy }

    public class GroupByBox
    {
        public Appearance Appearance { get; set; }
        public Appearance BandLabelAppearance { get; set; }
        public Appearance PromptAppearance { get; set; }
        public UIElementBorderStyle BorderStyle { get; set; }
        public bool Hidden { get; set; }
    }

    /// <summary>Look and behaviour settings; the grid reads them when it binds and lays out.</summary>
    public class UltraGridOverride
    {
        internal UltraGrid grid;
        public Appearance ActiveCellAppearance { get; set; }
        public Appearance ActiveRowAppearance { get; set; }
        public Appearance CardAreaAppearance { get; set; }
        public Appearance CellAppearance { get; set; }
        public Appearance GroupByRowAppearance { get; set; }
        public Appearance HeaderAppearance { get; set; }
        public Appearance RowAppearance { get; set; }
        public Appearance TemplateAddRowAppearance { get; set; }
        public Appearance RowAlternateAppearance { get; set; } = new Appearance();
        public Appearance FilteredOutRowAppearance { get; set; } = new Appearance();
        public Appearance RowSelectorAppearance { get; set; } = new Appearance();
        public Appearance FixedCellAppearance { get; set; } = new Appearance();
        public AllowAddNew AllowAddNew { get; set; }
        public DefaultableBoolean AllowDelete { get; set; }
        public DefaultableBoolean AllowUpdate { get; set; }
        public UIElementBorderStyle BorderStyleCell { get; set; }
        public UIElementBorderStyle BorderStyleRow { get; set; }
        public CellClickAction CellClickAction { get; set; }
        public int CellPadding { get; set; }
        public ColumnAutoSizeMode ColumnAutoSizeMode { get; set; }
        public HeaderClickAction HeaderClickAction { get; set; }
        public HeaderStyle HeaderStyle { get; set; }
        public DefaultableBoolean RowSelectors { get; set; }
        public RowSelectorHeaderStyle RowSelectorHeaderStyle { get; set; }
        public RowSelectorNumberStyle RowSelectorNumberStyle { get; set; }
        public SelectType SelectTypeRow { get; set; }
        public SelectType SelectTypeCell { get; set; }
        public DefaultableBoolean WrapHeaderText { get; set; }
        public string NullText { get; set; } = string.Empty;
        public RowSizing RowSizing { get; set; }
        public DefaultableBoolean CellMultiLine { get; set; }
        public AllowMultiCellOperation AllowMultiCellOperations { get; set; }
        public DefaultableBoolean AllowRowFiltering { get; set; }
        public FilterUIType FilterUIType { get; set; }
        public RowFilterAction RowFilterAction { get; set; }
        public DefaultableBoolean AllowGroupBy { get; set; }
        public AllowRowSummaries AllowRowSummaries { get; set; }
        public GroupBySummaryDisplayStyle GroupBySummaryDisplayStyle { get; set; }
        public SummaryDisplayAreas SummaryDisplayArea { get; set; }

        public int RowSelectorWidth
        {
            get { return grid.view.RowHeadersWidth; }
            set { grid.view.RowHeadersWidth = value; }
        }

        public int DefaultRowHeight
        {
            get { return grid.view.RowTemplate.Height; }
            set { grid.view.RowTemplate.Height = value; }
        }
    }

    public class UltraGridLayout
    {
        readonly UltraGrid grid;

        internal UltraGridLayout(UltraGrid grid)
        {
            this.grid = grid;
            Override = new UltraGridOverride { grid = grid };
            Bands = new BandsCollection();
            Bands.items.Add(new UltraGridBand(grid));
            UIElement = new UIElement(null) { hitTest = grid.ElementAt };
        }

        public Appearance Appearance { get; set; }
        public UIElementBorderStyle BorderStyle { get; set; }
        public DefaultableBoolean CaptionVisible { get; set; }
        public GroupByBox GroupByBox { get; } = new GroupByBox();
        public int MaxColScrollRegions { get; set; }
        public int MaxRowScrollRegions { get; set; }
        public UltraGridOverride Override { get; set; }
        public ScrollBounds ScrollBounds { get; set; }
        public ScrollStyle ScrollStyle { get; set; }
        public bool UseFixedHeaders { get; set; }
        public ViewStyle ViewStyle { get; set; }
        public ViewStyleBand ViewStyleBand { get; set; }
        public BandsCollection Bands { get; private set; }
        public RowsCollection Rows { get { return grid.Rows; } }
        public UIElement UIElement { get; private set; }

        public void PerformAutoResizeColumns(bool sizeHiddenColumns, PerformAutoSizeType autoSizeType, bool includeHeader)
        {
            foreach (UltraGridColumn c in Bands[0].Columns)
                if (sizeHiddenColumns || !c.Hidden)
                    c.PerformAutoResize(autoSizeType, includeHeader);
        }
    }

    public class BandsCollection : IEnumerable<UltraGridBand>
    {
        internal readonly List<UltraGridBand> items = new List<UltraGridBand>();
        public int Count { get { return items.Count; } }
        public UltraGridBand this[int index] { get { return items[index]; } }
        public IEnumerator<UltraGridBand> GetEnumerator() { return items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class UltraGridBand
    {
        internal UltraGridBand(UltraGrid grid)
        {
            Columns = new ColumnsCollection();
            SortedColumns = new SortedColumnsCollection(grid, this);
        }

        public ColumnsCollection Columns { get; private set; }
        public SortedColumnsCollection SortedColumns { get; private set; }
    }

    public class ColumnsCollection : IEnumerable<UltraGridColumn>
    {
        internal readonly List<UltraGridColumn> items = new List<UltraGridColumn>();
        public int Count { get { return items.Count; } }
        public UltraGridColumn this[int index] { get { return items[index]; } }
        /// <summary>Keys are matched ignoring case.</summary>
        public UltraGridColumn this[string key]
        {
            get
            {
                UltraGridColumn c = items.FirstOrDefault(x => string.Equals(x.Key, key, StringComparison.OrdinalIgnoreCase));
                if (c == null)
                    throw new ArgumentException("Key not found: " + key, "key");
                return c;
            }
        }
        public IEnumerator<UltraGridColumn> GetEnumerator() { return items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>The band's sort order; adding a column sorts the rows by it.</summary>
    public class SortedColumnsCollection
    {
        readonly UltraGrid grid;
        readonly UltraGridBand band;
        internal readonly List<UltraGridColumn> items = new List<UltraGridColumn>();

        internal SortedColumnsCollection(UltraGrid grid, UltraGridBand band)
        {
            this.grid = grid;
            this.band = band;
        }

        public int Count { get { return items.Count; } }

        public int Add(string key, bool descending)
        {
            grid.Sort(band.Columns[key], descending, true);
            return items.Count - 1;
        }
    }

    public class HeaderBase
    {
        internal HeaderBase(UltraGridColumn column) { Column = column; }
        public UltraGridColumn Column { get; private set; }
        public string Caption { get; set; }
    }

    public class UltraGridColumn
    {
        internal readonly UltraGrid grid;
        internal System.Windows.Forms.DataGridViewColumn viewColumn;
        SortIndicator sortIndicator;

        internal UltraGridColumn(UltraGrid grid, int index, PropertyDescriptor pd, string caption)
        {
            this.grid = grid;
            Index = index;
            PropertyDescriptor = pd;
            Header = new HeaderBase(this) { Caption = caption };
        }

        public int Index { get; private set; }
        public string Key { get { return PropertyDescriptor.Name; } }
        public Type DataType { get { return PropertyDescriptor.PropertyType; } }
        public PropertyDescriptor PropertyDescriptor { get; private set; }
        public HeaderBase Header { get; private set; }
        public string Format { get; set; }
        public IFormatProvider FormatInfo { get; set; }
        public IValueAppearance ValueBasedAppearance { get; set; }
        public bool IsVisibleInLayout { get { return !Hidden; } }

        public int Width
        {
            get { return viewColumn.Width; }
            set { viewColumn.Width = value; }
        }

        public bool Hidden
        {
            get { return !viewColumn.Visible; }
            set { viewColumn.Visible = !value; }
        }

        public SortIndicator SortIndicator
        {
            get { return sortIndicator; }
            set
            {
                sortIndicator = value;
                viewColumn.HeaderCell.SortGlyphDirection = value == SortIndicator.Ascending ? System.Windows.Forms.SortOrder.Ascending
                    : value == SortIndicator.Descending ? System.Windows.Forms.SortOrder.Descending : System.Windows.Forms.SortOrder.None;
            }
        }

        /// <summary>Sizes the column to its header (None) and/or to the visible rows or all rows.</summary>
        public void PerformAutoResize(PerformAutoSizeType autoSizeType, bool includeHeader)
        {
            System.Windows.Forms.DataGridViewAutoSizeColumnMode mode;
            if (autoSizeType == PerformAutoSizeType.None)
            {
                if (!includeHeader)
                    return;
                mode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            }
            else if (autoSizeType == PerformAutoSizeType.VisibleRows)
                mode = includeHeader ? System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells : System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCellsExceptHeader;
            else
                mode = includeHeader ? System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells : System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
            if (viewColumn.Visible)
                grid.view.AutoResizeColumn(viewColumn.Index, mode);
        }

        /// <summary>The display text of a value: NullText for null, else the value formatted with Format.</summary>
        internal string GetText(object value)
        {
            if (value == null || value == DBNull.Value)
                return grid.DisplayLayout.Override.NullText;
            IFormattable f = value as IFormattable;
            if (f != null && !string.IsNullOrEmpty(Format))
                return f.ToString(Format, FormatInfo);
            return Convert.ToString(value, FormatInfo ?? System.Globalization.CultureInfo.CurrentCulture);
        }
    }

    public class UltraGridRow
    {
        internal readonly UltraGrid grid;
        internal int viewIndex = -1;
        UltraGridCell[] cells;
        Appearance cellAppearance;

        internal UltraGridRow(UltraGrid grid, int index, object listObject)
        {
            this.grid = grid;
            Index = index;
            ListObject = listObject;
            Cells = new CellsCollection(this);
        }

        /// <summary>Position of the row's item in the bound list.</summary>
        public int Index { get; private set; }
        internal object ListObject { get; private set; }
        public CellsCollection Cells { get; private set; }
        internal bool FilteredOut { get; set; }

        public Appearance CellAppearance
        {
            get { return cellAppearance ?? (cellAppearance = new Appearance()); }
            set { cellAppearance = value; }
        }

        internal bool HasCellAppearance { get { return cellAppearance != null; } }

        internal UltraGridCell GetCell(int columnIndex)
        {
            ColumnsCollection cols = grid.DisplayLayout.Bands[0].Columns;
            if (cells == null || cells.Length != cols.Count)
                cells = new UltraGridCell[cols.Count];
            return cells[columnIndex] ?? (cells[columnIndex] = new UltraGridCell(this, cols[columnIndex]));
        }
    }

    public class CellsCollection : IEnumerable<UltraGridCell>
    {
        readonly UltraGridRow row;
        internal CellsCollection(UltraGridRow row) { this.row = row; }
        ColumnsCollection Columns { get { return row.grid.DisplayLayout.Bands[0].Columns; } }
        public int Count { get { return Columns.Count; } }
        public UltraGridCell this[int index] { get { return row.GetCell(index); } }
        public UltraGridCell this[string key] { get { return row.GetCell(Columns[key].Index); } }
        internal UltraGridCell this[UltraGridColumn column] { get { return row.GetCell(column.Index); } }
        public IEnumerator<UltraGridCell> GetEnumerator()
        {
            for (int i = 0; i < Count; i++)
                yield return row.GetCell(i);
        }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class UltraGridCell : IConditionContextProvider
    {
        internal UltraGridCell(UltraGridRow row, UltraGridColumn column)
        {
            Row = row;
            Column = column;
        }

        public UltraGridRow Row { get; private set; }
        public UltraGridColumn Column { get; private set; }
        /// <summary>
        /// Value has only a getter in this stub, while UltraGridCell.Value in Infragistics can also
        /// be set to write a new value into the bound row.
        /// </summary>
        public object Value { get { return Column.PropertyDescriptor.GetValue(Row.ListObject); } }
        public string Text { get { return Column.GetText(Value); } }
        public bool Selected { get { return Row.grid.IsCellSelected(Row.viewIndex, Column.Index); } }
        public bool IsActiveCell
        {
            get
            {
                Point p = Row.grid.view.CurrentCellAddress;
                return Row.viewIndex >= 0 && p.Y == Row.viewIndex && p.X == Column.Index;
            }
        }
        object IConditionContextProvider.Context { get { return this; } }
    }

    public class RowsCollection
    {
        readonly UltraGrid grid;
        internal RowsCollection(UltraGrid grid) { this.grid = grid; }
        public int Count { get { return grid.allRows.Count; } }
        public UltraGridRow[] All { get { return grid.allRows.ToArray(); } }
    }

    public class Selected
    {
        readonly UltraGrid grid;
        internal Selected(UltraGrid grid)
        {
            this.grid = grid;
            Rows = new SelectedRowsCollection(grid);
        }

        /// <summary>The selected cells ordered by displayed row, then by column.</summary>
        public SelectedCellsCollection Cells { get { return grid.SelectedCellsSnapshot(); } }
        public SelectedRowsCollection Rows { get; private set; }
    }

    public class SelectedCellsCollection : IEnumerable<UltraGridCell>
    {
        readonly List<UltraGridCell> items;
        internal SelectedCellsCollection(List<UltraGridCell> items) { this.items = items; }
        public int Count { get { return items.Count; } }
        public UltraGridCell this[int index] { get { return items[index]; } }
        public IEnumerator<UltraGridCell> GetEnumerator() { return items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class SelectedRowsCollection
    {
        readonly UltraGrid grid;
        internal SelectedRowsCollection(UltraGrid grid) { this.grid = grid; }

        /// <summary>Selects every cell of the given rows that are on display.</summary>
        public void AddRange(UltraGridRow[] rows)
        {
            grid.SelectRows(rows);
        }
    }

    public class ColScrollRegion
    {
        readonly UltraGrid grid;
        internal ColScrollRegion(UltraGrid grid) { this.grid = grid; }

        /// <summary>
        /// The exitEditMode argument is ignored in this stub, whereas Infragistics uses it to
        /// decide whether the grid leaves edit mode before scrolling.
        /// </summary>
        public void ScrollHeaderIntoView(HeaderBase header, bool exitEditMode)
        {
            System.Windows.Forms.DataGridViewColumn c = header.Column.viewColumn;
            if (c.Visible && !c.Frozen && grid.view.RowCount > 0)
                grid.view.FirstDisplayedScrollingColumnIndex = c.Index;
        }
    }

    public class CellUIElement : UIElement
    {
        internal CellUIElement(UIElement parent, UltraGridCell cell) : base(parent) { Cell = cell; }
        public UltraGridCell Cell { get; private set; }
        public UltraGridColumn Column { get { return Cell.Column; } }
    }

    public class HeaderUIElement : UIElement
    {
        internal HeaderUIElement(UIElement parent, HeaderBase header) : base(parent) { Header = header; }
        public HeaderBase Header { get; private set; }
    }

    /// <summary>The data area where rows and columns are shown.</summary>
    public class RowColRegionIntersectionUIElement : UIElement
    {
        internal RowColRegionIntersectionUIElement(UIElement parent) : base(parent) { }
    }

    public class CellDataErrorEventArgs : EventArgs
    {
        internal CellDataErrorEventArgs() { RaiseErrorEvent = true; }
        public bool RaiseErrorEvent { get; set; }
    }

    public class DoubleClickCellEventArgs : EventArgs
    {
        internal DoubleClickCellEventArgs(UltraGridCell cell) { Cell = cell; }
        public UltraGridCell Cell { get; private set; }
    }

    public class DoubleClickHeaderEventArgs : EventArgs
    {
        internal DoubleClickHeaderEventArgs(HeaderBase header) { Header = header; }
        public HeaderBase Header { get; private set; }
    }

    /// <summary>
    /// Empty in this stub, whereas the Infragistics class tells the handler, through its Type
    /// property, which kind of object's selection changed.
    /// </summary>
    public class AfterSelectChangeEventArgs : EventArgs
    {
    }

    /// <summary>
    /// Only Cancel is available in this stub, whereas Infragistics also passes the band and the
    /// pending sorted columns to the handler.
    /// </summary>
    public class BeforeSortChangeEventArgs : CancelEventArgs
    {
    }

    public class InitializeRowEventArgs : EventArgs
    {
        internal InitializeRowEventArgs(UltraGridRow row) { Row = row; }
        public UltraGridRow Row { get; private set; }
    }

    public class FilterRowEventArgs : EventArgs
    {
        internal FilterRowEventArgs(UltraGridRow row) { Row = row; }
        public UltraGridRow Row { get; private set; }
        public bool RowFilteredOut { get; set; }
    }

    public delegate void CellDataErrorEventHandler(object sender, CellDataErrorEventArgs e);
    public delegate void DoubleClickCellEventHandler(object sender, DoubleClickCellEventArgs e);
    public delegate void DoubleClickHeaderEventHandler(object sender, DoubleClickHeaderEventArgs e);
    public delegate void AfterSelectChangeEventHandler(object sender, AfterSelectChangeEventArgs e);
    public delegate void BeforeSortChangeEventHandler(object sender, BeforeSortChangeEventArgs e);
    public delegate void InitializeRowEventHandler(object sender, InitializeRowEventArgs e);
    public delegate void FilterRowEventHandler(object sender, FilterRowEventArgs e);
}
