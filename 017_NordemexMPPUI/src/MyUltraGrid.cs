/*
 * Adds menus and data-bar painting to an UltraGrid. A right click on a numeric column header is
 * caught through the MouseUp of each child control, stored in contextMenuHitTest and then read by
 * the numeric-column menu items when they are clicked. The grid is its own draw filter: cells of
 * columns in DataBarColumns are painted as bars scaled by a per-column descriptor computed once
 * and cached. Charts are delegated to a hidden MyGrid that is created on first use and disposed
 * with this grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Nordemex.MPP.Common;

namespace Nordemex.MPP.UI
{
    /// <summary>
    /// The premium results grid, twin of MyGrid: default copy/export menu, formatting of null cells
    /// through CellFormatting, data-bar columns (used by the Excel export) and, on a numeric column
    /// header, the numeric-column menu with the frequency-distribution and Pareto charts.
    /// </summary>
    public class MyUltraGrid : UltraGrid, IMyGrid, IUIElementDrawFilter
    {
        /// <summary>
        /// Holds grid column indexes; ToggleDataBars adds or removes one at a time.
        /// </summary>
        public List<int> DataBarColumns { get; private set; }
        public bool ColumnSizesAdjusted { get; set; }

        public event GridUtils.MyGridCellFormattingDelegate CellFormatting;
        public event GridUtils.MyGridColumnMenuOpening ColumnMenuOpening;

        private string lastExcelFileName = String.Empty;
        private string lastCSVFileName = String.Empty;
        private GridUtils.GridHitTestInfo contextMenuHitTest;
        private ContextMenuStrip pmnuNumericColumn = new ContextMenuStrip();
        private ToolStripMenuItem pmnuGridColumnDataBars;
        // MyGrid holds the chart code; this one is never shown, it only builds the charts.
        private MyGrid charts;
        /// <summary>
        /// Cache of column statistics keyed by column index, filled on the first painted bar of
        /// each column.
        /// </summary>
        private Dictionary<int, MyGridDataDescriptor> descriptors = new Dictionary<int, MyGridDataDescriptor>();

        public MyUltraGrid(GridUtils.MyGridColumnMenuOpening columnMenuOpeningHandler)
        {
            DataBarColumns = new List<int>();
            // Registers this grid as its own draw filter, so the two IUIElementDrawFilter methods
            // below are called during painting.
            DrawFilter = this;
            if (columnMenuOpeningHandler != null)
                ColumnMenuOpening = columnMenuOpeningHandler;
            // The menu items use contextMenuHitTest at click time, that is, the header most
            // recently right-clicked.
            pmnuGridColumnDataBars = new ToolStripMenuItem("Data Bars", null, delegate { ToggleDataBars(contextMenuHitTest); });
            pmnuNumericColumn.Items.AddRange(new ToolStripItem[] { pmnuGridColumnDataBars, new ToolStripSeparator(),
                new ToolStripMenuItem("Show Frequency Distribution", null, delegate { ShowFrequencyDistributionChart(contextMenuHitTest); }),
                new ToolStripMenuItem("Show Pareto Chart", null, delegate { ShowParetoChart(contextMenuHitTest); }) });
            // The Data Bars check mark is set to show whether the clicked column already has bars.
            pmnuNumericColumn.Opening += delegate
            {
                if (contextMenuHitTest != null)
                    pmnuGridColumnDataBars.Checked = DataBarColumns.Contains(contextMenuHitTest.ColumnIndex);
            };
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            // Each child control added to the grid gets the right-click handler.
            e.Control.MouseUp += ChildMouseUp;
        }

        /// <summary>A right click on a numeric column header opens the numeric-column menu.</summary>
        private void ChildMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
                return;
            GridUtils.GridHitTestInfo ht = GridUtils.GetHitTestInfo(this);
            // Only a header whose column type is numeric opens this menu.
            if (ht != null && ht.IsHeader && ht.Column.DataType.SysIsNumericType())
            {
                contextMenuHitTest = ht;
                var args = new GridUtils.MyGridColumnMenuOpeningEventArgs(ht);
                // The handler can cancel through args.Cancel, and then the menu is not shown.
                if (ColumnMenuOpening != null)
                    ColumnMenuOpening(this, args);
                if (!args.Cancel)
                    pmnuNumericColumn.Show(Control.MousePosition);
            }
        }

        internal void OnCellFormatting(GridUtils.MyGridCellFormattingEventArgs args)
        {
            if (CellFormatting != null)
                CellFormatting(this, args);
        }

        public void ToggleDataBars(GridUtils.GridHitTestInfo ht)
        {
            if (ht != null)
            {
                // Remove returns false when the index is absent, and then it is added, so each
                // call flips the column.
                if (!DataBarColumns.Remove(ht.ColumnIndex))
                    DataBarColumns.Add(ht.ColumnIndex);
                // Invalidate(true) also repaints child controls so the bars appear or disappear.
                Invalidate(true);
            }
        }

        DrawPhase IUIElementDrawFilter.GetPhasesToFilter(ref UIElementDrawParams drawParams)
        {
            CellUIElement cell = drawParams.Element as CellUIElement;
            // Only cells of data-bar columns ask for the before-draw phase; all other elements are
            // drawn without this filter.
            return cell != null && DataBarColumns.Contains(cell.Column.Index) ? DrawPhase.BeforeDrawElement : DrawPhase.None;
        }

        /// <summary>
        /// Paints a data bar in a cell of a data-bar column with MyGrid's painting: the bar's width is the
        /// value's place between the column's minimum and maximum; selected and null cells are left
        /// to the grid.
        /// </summary>
        bool IUIElementDrawFilter.DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams)
        {
            UltraGridCell cell = ((CellUIElement)drawParams.Element).Cell;
            DataTable tbl = DataSource as DataTable;
            object value = cell.Value;
            // Returning false leaves the cell to the grid's own drawing. This applies to selected
            // cells, null values, a data source that is not a DataTable, and column indexes past
            // the table's columns.
            if (cell.Selected || value == null || Convert.IsDBNull(value) || tbl == null || cell.Column.Index >= tbl.Columns.Count)
                return false;
            MyGridDataDescriptor desc;
            if (!descriptors.TryGetValue(cell.Column.Index, out desc))
            {
                DataColumn column = tbl.Columns[cell.Column.Index];
                // The descriptor is told whether the column is numeric or DateTime, then Calculate
                // scans the whole table once for that column.
                desc = new MyGridDataDescriptor(column.DataType.SysIsNumericType(), column.DataType == typeof(DateTime), false, false);
                desc.Calculate(tbl, column.Ordinal);
                descriptors[cell.Column.Index] = desc;
            }
            // The cell value is turned into a percentage of the column's range. Whatever
            // PaintDataBar returns decides whether the grid's default drawing is skipped.
            return MyGrid.PaintDataBar(drawParams.Graphics, drawParams.Element.Rect, desc.GetPerCent(desc.GetAsDouble(value)), cell.Text, Font, SystemColors.ControlDark);
        }

        private MyGrid Charts
        {
            // The hidden MyGrid is created on first use, so a grid whose charts are never opened
            // never builds one.
            get { return charts ?? (charts = new MyGrid()); }
        }

        public void ShowFrequencyDistributionChart(GridUtils.GridHitTestInfo ht)
        {
            Charts.ShowFrequencyDistributionChart(ht);
        }

        public void ShowParetoChart(GridUtils.GridHitTestInfo ht)
        {
            Charts.ShowParetoChart(ht);
        }

        internal void DefaultContextMenuOpening(object sender, CancelEventArgs e)
        {
            // A disabled grid cancels its context menu.
            e.Cancel = !Enabled;
            if (!e.Cancel)
            {
                bool canExport = Rows.Count > 0;
                // Export needs at least one row; copy also needs at least one selected cell.
                bool canCopy = canExport && Selected.Cells.Count > 0;
                ContextMenuStrip menu = sender as ContextMenuStrip;
                GridUtils.EnableMenuItem(menu, GridUtils.StandardMenuItemKind.Copy, canCopy);
                GridUtils.EnableMenuItem(menu, GridUtils.StandardMenuItemKind.CopyWithHeaders, canCopy);
                GridUtils.EnableMenuItem(menu, GridUtils.StandardMenuItemKind.ExportExcel, canExport);
                GridUtils.EnableMenuItem(menu, GridUtils.StandardMenuItemKind.OpenExcel, canExport);
                GridUtils.EnableMenuItem(menu, GridUtils.StandardMenuItemKind.ExportCSV, canExport);
            }
        }

        internal void DefaultCopyClicked(object sender, EventArgs e)
        {
            // When no configuration is loaded, null is passed as the owner form.
            GridUtils.CopyGridData(BaseConfig.Cfg == null ? null : BaseConfig.Cfg.MainForm, this, false);
        }

        internal void DefaultCopyWithHeadersClicked(object sender, EventArgs e)
        {
            GridUtils.CopyGridData(BaseConfig.Cfg == null ? null : BaseConfig.Cfg.MainForm, this, true);
        }

        internal void DefaultExportExcelClicked(object sender, EventArgs e)
        {
            ExportToExcel();
        }

        internal void DefaultOpenExcelClicked(object sender, EventArgs e)
        {
            GridUtils.OpenInExcel(this, BaseConfig.Cfg == null ? null : BaseConfig.Cfg.MainForm, null);
        }

        internal void DefaultExportCSVClicked(object sender, EventArgs e)
        {
            ExportToCSV();
        }

        public void ExportToExcel()
        {
            // Passed by ref so that the file name chosen last is offered again at the next prompt.
            GridUtils.ExportToExcelPrompt(this, ref lastExcelFileName);
        }

        public void ExportToCSV()
        {
            GridUtils.ExportToCSVPrompt(this, ref lastCSVFileName);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                pmnuNumericColumn.Dispose();
                // The chart grid is disposed only if it was ever created.
                if (charts != null)
                    charts.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
