/*
 * A DataGridView that can shade chosen columns with gradient bars sized by each value's place
 * between the column minimum and maximum. Numeric column headers get a menu for toggling those
 * bars and for opening frequency-distribution or Pareto charts. OnCellContextMenuStripNeeded
 * stores the clicked column in contextMenuHitTest, and the menu handlers then read it.
 * OnCellPainting asks GetDescriptorForColumn for a cached MyGridDataDescriptor, which scans the
 * bound DataTable once per column and keeps its range until ClearDataDescriptors empties the
 * cache. The file also holds a header-button element and a RichTextBox whose redrawing can be
 * switched off and on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Drawing2D;

using Nordemex.MPP.Common;
using Nordemex.MPP.Common.Licensing;
using Nordemex.MPP.Data;

using Infragistics.Win;


namespace Nordemex.MPP.UI
{
    /// <summary>
    /// Grid column indices count the row-number column when HasRowNumbers is set, and every lookup
    /// into the bound DataTable subtracts one in that case. So DataBarColumns and the descriptor
    /// cache are keyed by grid column, while hit tests and charts use the data column.
    /// </summary>
    public class MyGrid : DataGridView, IMyGrid
    {
        /// <summary>
        /// Grid column indices whose cells get data bars. ToggleDataBars and EnableDataBars keep
        /// each index at most once, and OnCellPainting checks membership for every cell it paints.
        /// </summary>
        public List<int> DataBarColumns { get; private set; }

        /// <summary>
        /// Column chosen by the last right-click on a numeric header. It is set in
        /// OnCellContextMenuStripNeeded and read by the menu's Opening and Click handlers. It stays
        /// null until the first such click, which those handlers check for.
        /// </summary>
        private GridUtils.GridHitTestInfo contextMenuHitTest;

        /// <summary>
        /// Raised before the numeric-column menu is shown; a handler that sets Cancel on the event
        /// args keeps that menu from appearing.
        /// </summary>
        public event GridUtils.MyGridColumnMenuOpening ColumnMenuOpening;

        /// <summary>
        /// When true, grid column 0 holds row numbers, so grid column n shows data column n-1.
        /// </summary>
        public bool HasRowNumbers { get; set; }

        /// <summary>
        /// Last file names used by the Excel and CSV prompts. They are passed by ref, so a prompt
        /// can read and replace them between exports from the menu or from ExportToExcel and
        /// ExportToCSV.
        /// </summary>
        private string lastExcelFileName = String.Empty;
        private string lastCSVFileName = String.Empty;

        /// <summary>
        /// Min/max descriptors keyed by grid column index. They are built lazily and removed only
        /// by ClearDataDescriptors, so after the data changes the bars keep the old range until
        /// that call.
        /// </summary>
        private Dictionary<int, MyGridDataDescriptor> descriptors = new Dictionary<int, MyGridDataDescriptor>();

        public MyGrid()
        {
            InitializeComponent();
            this.DataBarColumns = new List<int>();
            this.HasRowNumbers = false;
        }

        /// <summary>
        /// Same setup as the default constructor, plus an optional header-menu handler; passing
        /// null leaves the event without a subscriber.
        /// </summary>
        public MyGrid(GridUtils.MyGridColumnMenuOpening pmnuNumericColumnOpeningHandler)
        {
            InitializeComponent();
            if (pmnuNumericColumnOpeningHandler != null)
            {
                ColumnMenuOpening = pmnuNumericColumnOpeningHandler;
            }
            this.DataBarColumns = new List<int>();
            this.HasRowNumbers = false;
        }

        /// <summary>
        /// Returns the cached descriptor for a grid column or builds one from the bound DataTable.
        /// The result is null when the source isn't a DataTable, when the index falls outside its
        /// columns (the row-number column maps to -1), or when the column is neither numeric,
        /// DateTime nor string.
        /// </summary>
        private MyGridDataDescriptor GetDescriptorForColumn(int columnIndex)
        {
            MyGridDataDescriptor desc = null;
            if (!this.descriptors.TryGetValue(columnIndex, out desc) || desc == null)
            {
                if ((this.DataSource != null) && (this.DataSource is DataTable))
                {
                    DataTable tbl = this.DataSource as DataTable;

                    // Grid to data index: with row numbers shown, grid column 3 reads data column
                    // 2.
                    int i = columnIndex;
                    if (this.HasRowNumbers)
                    {
                        i--;
                    }

                    if ((i > -1) && (i < tbl.Columns.Count))
                    {
                        bool isNumeric = tbl.Columns[i].DataType.SysIsNumericType();
                        bool isDateTime = tbl.Columns[i].DataType == typeof(DateTime);
                        bool isStringDateTime = tbl.Columns[i].DataType == typeof(string);

                        bool useDefaultView = isStringDateTime;

                        if (isStringDateTime && (tbl.Rows.Count > 0))
                        {
                            DateTime val = DateTime.Today;

                            string stringValue = (tbl.Rows[0][i] ?? string.Empty).ToString();
                            if (DateTime.TryParse(stringValue, out val))
                            {
                                useDefaultView = true;
                            }
                        }

                        // Numeric, DateTime and string columns get a descriptor. In the
                        // constructor call, the third argument makes GetAsDouble parse
                        // non-numeric, non-DateTime values as date strings. The fourth argument,
                        // always true here, makes Calculate read rows through DefaultView.
                        if (isNumeric || isDateTime || useDefaultView)
                        {
                            desc = new MyGridDataDescriptor(isNumeric, isDateTime, useDefaultView, true);
                            desc.Calculate(tbl, i);
                            // Only built descriptors are cached; a null result is worked out again
                            // at every paint of that column.
                            this.descriptors[columnIndex] = desc;
                        }
                    }
                }
            }
            return desc;
        }

        /// <summary>
        /// Draws a bar instead of the default background only for unselected data cells that have a
        /// value and sit in a DataBarColumns column. Selected cells, header cells and empty cells
        /// get the normal painting.
        /// </summary>
        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            base.OnCellPainting(e);

            if (((e.PaintParts & DataGridViewPaintParts.Background) != 0)
                 && (e.RowIndex > -1)
                 && ((e.State & DataGridViewElementStates.Selected) != DataGridViewElementStates.Selected)
                 && !Convert.IsDBNull(e.Value) && (e.Value != null) // if we have a value for this cell        
                 && this.DataBarColumns.Contains(e.ColumnIndex))    // and this is a numeric column with databars
            {
                MyGridDataDescriptor desc = this.GetDescriptorForColumn(e.ColumnIndex);
                if (desc != null)
                {
                    // The cell value becomes a double and then a fraction of the column range;
                    // with Min 10 and Max 50, a value of 20 gives 0.25.
                    double val = desc.GetAsDouble(e.Value);
                    double perCent = desc.GetPerCent(val);
                    // Handled is set only when a bar was drawn, so a cell whose bar has no width
                    // is still painted by the grid.
                    if (PaintDataBar(e.Graphics, e.CellBounds, perCent, e.FormattedValue.ToString(), this.Font, this.GridColor))
                        e.Handled = true;
                }


            }
        }

        /// <summary>
        /// Paints a cell's data bar, perCent of its width, with its text over it (MyGrid and MyUltraGrid);
        /// false where the bar has no width and nothing was painted.
        /// </summary>
        internal static bool PaintDataBar(Graphics graphics, Rectangle cellBounds, double perCent, string text, Font font, Color gridColor)
        {
            // We want to base our calcs off the width of the column - not the width of the cell's text
            int colWidth = cellBounds.Width;
            // If we have 0 or a negative value - don't bother
            if (perCent > 0)
            {
                // The bar width comes from the cell width, not the text: a cell 80 pixels wide
                // with perCent 0.25 gives a 20-pixel bar, and perCent 1 fills the cell.
                int width = (int)(((float)colWidth) * perCent);

                Rectangle rect = new Rectangle(cellBounds.X, cellBounds.Y, width, cellBounds.Height);               

                // Tiny fractions truncate to zero width (0.005 of 80 pixels is 0).
                // LinearGradientBrush throws on an empty rectangle, so such cells return false
                // without drawing.
                if (rect.Width > 0)
                {
                    // The gradient spans only the bar rectangle, so a short bar still runs the
                    // whole light-green to yellow-green ramp.
                    using (System.Drawing.Brush brush = new LinearGradientBrush(rect, Color.LightGreen, Color.YellowGreen, LinearGradientMode.Horizontal))
                    {
                        // Fill the background
                        graphics.FillRectangle(SystemBrushes.Window, cellBounds);

                        // The background fill above covers the whole cell, so the bottom and right
                        // edges are redrawn in the grid color afterwards.
                        using (System.Drawing.Pen shadowPen = new Pen(gridColor))
                        {
                            // Points are inset by one pixel because a Rectangle's right and bottom
                            // coordinates lie just outside the area it covers.
                            Point p1 = new Point(cellBounds.Left, (cellBounds.Top + cellBounds.Height) - 1);
                            Point p2 = new Point((cellBounds.Left + cellBounds.Width) - 1, (cellBounds.Top + cellBounds.Height) - 1);
                            Point p3 = new Point((cellBounds.Left + cellBounds.Width) - 1, cellBounds.Top);

                            // Shadow is on bottom and right side only
                            graphics.DrawLines(shadowPen, new PointF[] { p1, p2, p3 });
                        }

                        // Paint the bar
                        graphics.FillRectangle(brush, rect);


                        // Draw the text over the bar
                        // Create our own StringFormat instance that formats the text:
                        StringFormat sf = new StringFormat();

                        // Format the text on the left side of the cell:
                        sf.Alignment = StringAlignment.Near;
                        // The text is centred vertically and kept at the left edge, inset one
                        // pixel on each side by the rectangle below.
                        sf.LineAlignment = StringAlignment.Center;

                        // Calculate the indent for the text:
                        rect = new Rectangle(cellBounds.X + 1, cellBounds.Y,
                                     cellBounds.Width - 2, cellBounds.Height);

                        // Draw the text at the specified rectangle in the cell:     
                        graphics.DrawString(text,
                                              font,
                                              SystemBrushes.WindowText, rect, sf);
                        return true;
                    }
                }
            }
            // Reached for zero or negative fractions and for bars that truncate to no width, with
            // nothing drawn.
            return false;
        }

        /// <summary>
        /// The menu click handlers act on the column stored when the header menu was requested.
        /// </summary>
        private void pmnuGridColumnDataBars_Click(object sender, EventArgs e)
        {
            this.ToggleDataBars(this.contextMenuHitTest);
        }

        /// <summary>
        /// Removes the grid column if present, otherwise adds it. It then invalidates the grid so
        /// every visible cell repaints with or without bars.
        /// </summary>
        public void ToggleDataBars(int columnIndex)
        {
            if (this.DataBarColumns.Contains(columnIndex))
            {
                this.DataBarColumns.Remove(columnIndex);
            }
            else
            {
                this.DataBarColumns.Add(columnIndex);
            }

            this.Invalidate();
        }

        /// <summary>
        /// Unlike ToggleDataBars this never removes a column, and calling it twice still leaves a
        /// single entry.
        /// </summary>
        public void EnableDataBars(int columnIndex)
        {
            if (!this.DataBarColumns.Contains(columnIndex))
            {
                this.DataBarColumns.Add(columnIndex);
            }

            this.Invalidate();
        }

        /// <summary>
        /// Drops every cached range, so the next paint recalculates each bar column from the
        /// current data.
        /// </summary>
        public void ClearDataDescriptors()
        {
            this.descriptors.Clear();
            this.Invalidate();
        }

        /// <summary>
        /// Hit-test indices are data-column indices, so one is added back when row numbers are
        /// shown to reach the grid column.
        /// </summary>
        public void ToggleDataBars(GridUtils.GridHitTestInfo ht)
        {
            if (ht != null)
            {
                int i = ht.ColumnIndex + (this.HasRowNumbers ? 1 : 0);
                this.ToggleDataBars(i);
            }
        }

        private void pmnuGridColumnFreqDistrib_Click(object sender, EventArgs e)
        {
            this.ShowFrequencyDistributionChart(this.contextMenuHitTest);
        }

        /// <summary>
        /// Show a Frequency Distribution chart for the specified DataGridViewColumn
        /// </summary>
        public void ShowFrequencyDistributionChart(GridUtils.GridHitTestInfo ht)
        {
            // Nothing happens unless the hit test names a column that belongs to a table.
            if ((ht != null) && (ht.Column != null) && (ht.Column.Table != null))
            {
                UsageReporting.RecordFeature("QA", "FreqDistribution");

                try
                {
                    // Calculate the min and max values and get a count per value
                    // ignoring nulls - those will be tracked in the null property
                    Dictionary<double, long> vals = new Dictionary<double, long>();
                    long numNulls = -1;

                    // Ordinal is the column's position in its DataTable, not its position in the
                    // grid.
                    int idx = ht.Column.Ordinal;
                    foreach (DataRow r in ht.Column.Table.Rows)
                    {
                        if (r.IsNull(idx))
                        {
                            numNulls += 1;
                        }
                        else
                        {
                            double val = Convert.ToDouble(r[idx]);
                            // Counts per distinct value: the values 3, 3, 5 give {3: 2, 5: 1}.
                            if (vals.ContainsKey(val))
                                vals[val] += 1;
                            else
                                vals[val] = 1;
                        }
                    }

                    // DataSet to pass to the control
                    FrequencyDistributionDataSet ds = new FrequencyDistributionDataSet();

                    // Load mode suspends notifications and constraint checks while the rows are
                    // added; EndLoadData below turns them back on.
                    ds.Frequencies.BeginLoadData();
                    double min = Double.MaxValue;
                    double max = Double.MinValue;
                    ulong popTotal = 0;

                    // Values are added largest first. For 3, 3, 5 the rows are (5, 1) then (3, 2),
                    // with min 3, max 5 and popTotal 3. An all-null column leaves min and max at
                    // their starting extremes.
                    foreach (KeyValuePair<double, long> k in vals.OrderByDescending(k => k.Key))
                    {
                        if (min > k.Key)
                        {
                            min = k.Key;
                        }
                        if (max < k.Key)
                        {
                            max = k.Key;
                        }

                        ds.Frequencies.AddFrequenciesRow(k.Key, k.Value, 0.0, 0, 0.0, 0.0, 0.0);
                        popTotal += (ulong)k.Value;
                    }
                    ds.Frequencies.EndLoadData();

                    // Set DataRow with the aggregated values 
                    ds.Aggregates.AddAggregatesRow(min, max, popTotal);

                    // Percentages need the population total, so they are filled in only after
                    // every frequency row exists.
                    ds.UpdatePercentOfPopulation(popTotal);

                    // Make the control
                    Charting.frmChart chart = null;
                    // If building or showing the chart fails, the form is disposed and the
                    // exception is rethrown to the outer handler, which logs it and reports it.
                    try
                    {
                        chart = new Charting.frmChart(Charting.frmChart.WorkbenchChartType.FrequencyDistribution, ds);
                        // Shown modeless, with the main form as owner.
                        chart.Show(BaseConfig.Cfg.MainForm);
                    }
                    catch
                    {
                        // Make sure the form is disposed
                        if (chart != null)
                        {
                            chart.Dispose();
                        }
                        throw;
                    }
                }
                catch (Exception frmEx)
                {
                    Nordemex.MPP.Common.Utilities.Log.error(frmEx);
                    Utilities.ShowError("Error preparing chart", frmEx.Message);
                }
            }
        }

        private void pmnuGridColumnPareto_Click(object sender, EventArgs e)
        {
            this.ShowParetoChart(this.contextMenuHitTest);
        }

        /// <summary>Show a Pareto chart for the specified DataGridViewColumn</summary>
        public void ShowParetoChart(GridUtils.GridHitTestInfo ht)
        {
            // Nothing happens unless the hit test names a column that belongs to a table.
            if ((ht != null) && (ht.Column != null) && (ht.Column.Table != null))
            {
                UsageReporting.RecordFeature("QA", "Pareto");

                try
                {
                    // Create a new DataSet to house the column's data
                    var ds = new DataSet();
                    // The chart gets a new single-column table of doubles built here, so the
                    // grid's own table is only read.
                    DataTable tbl = ds.Tables.Add();

                    // Column exists, type it
                    tbl.Columns.Add(ht.Column.ColumnName, typeof(Double));

                    // Populate the data
                    tbl.BeginLoadData();

                    // Add rows to our new data table
                    int idx = ht.Column.Ordinal;
                    // Nulls are skipped and the order is kept: the values 4, null, 2 become the
                    // rows 4 and 2.
                    foreach (DataRow r in ht.Column.Table.Rows)
                    {
                        if (!r.IsNull(idx))
                        {
                            // A value that can't convert to double throws, ends in the outer
                            // catch, and no chart is shown.
                            double val = Convert.ToDouble(r[idx]);
                            tbl.Rows.Add(new object[] { val });
                        }
                    }
                    tbl.EndLoadData();

                    // Make the control
                    Charting.frmChart chart = null;
                    try
                    {
                        chart = new Charting.frmChart(Charting.frmChart.WorkbenchChartType.Pareto, ds);
                        chart.Show(BaseConfig.Cfg.MainForm);
                    }
                    catch
                    {
                        // Make sure the form is disposed
                        if (chart != null)
                        {
                            chart.Dispose();
                        }
                        throw;
                    }
                }
                catch (Exception frmEx)
                {
                    Nordemex.MPP.Common.Utilities.Log.error(frmEx);
                    Utilities.ShowError("Error preparing chart", frmEx.Message);
                }

            }
        }

        /// <summary>
        /// The Data Bars check mark mirrors whether the stored column index is in DataBarColumns.
        /// </summary>
        private void pmnuNumericColumn_Opening(object sender, CancelEventArgs e)
        {
            if (this.contextMenuHitTest != null)
            {
                this.pmnuGridColumnDataBars.Checked = this.DataBarColumns.Contains(this.contextMenuHitTest.ColumnIndex);
            }
        }

        /// <summary>
        /// A numeric column header gets the numeric-column menu (data bars, charts) unless the
        /// ColumnMenuOpening handler cancels it; other cells keep the grid's own menu.
        /// </summary>
        protected override void OnCellContextMenuStripNeeded(DataGridViewCellContextMenuStripNeededEventArgs e)
        {
            // The base call raises CellContextMenuStripNeeded; for numeric headers the strip set
            // below replaces whatever a handler chose.
            base.OnCellContextMenuStripNeeded(e);
            DataTable dt = this.DataSource as DataTable;
            int i = e.ColumnIndex - (this.HasRowNumbers ? 1 : 0);
            // Only the header row (index -1) over a numeric data column qualifies, and the
            // row-number column maps to -1 and is skipped.
            if (e.RowIndex == -1 && dt != null && i > -1 && i < dt.Columns.Count && dt.Columns[i].DataType.SysIsNumericType())
            {
                // The hit test stores the data-column index i and the DataColumn, which the chart
                // methods read.
                this.contextMenuHitTest = new GridUtils.GridHitTestInfo(this, true, false, i, dt.Columns[i]);
                var args = new GridUtils.MyGridColumnMenuOpeningEventArgs(this.contextMenuHitTest);
                if (this.ColumnMenuOpening != null)
                    this.ColumnMenuOpening(this, args);
                if (!args.Cancel)
                    e.ContextMenuStrip = this.pmnuNumericColumn;
            }
        }

        internal void DefaultContextMenuOpening(object sender, CancelEventArgs e)
        {
            // A disabled grid cancels the menu so it never opens.
            e.Cancel = !this.Enabled;
            if (!e.Cancel)
            {
                // Export needs at least one row; copy also needs at least one selected cell.
                bool canExport = (this.Rows.Count > 0);
                bool canCopy = canExport && (this.SelectedCells != null) && (this.SelectedCells.Count > 0);

                // Enable/disable the items if they exist
                GridUtils.EnableMenuItem(sender as System.Windows.Forms.ContextMenuStrip, GridUtils.StandardMenuItemKind.Copy, canCopy);
                GridUtils.EnableMenuItem(sender as System.Windows.Forms.ContextMenuStrip, GridUtils.StandardMenuItemKind.CopyWithHeaders, canCopy);
                GridUtils.EnableMenuItem(sender as System.Windows.Forms.ContextMenuStrip, GridUtils.StandardMenuItemKind.ExportExcel, canExport);
                GridUtils.EnableMenuItem(sender as System.Windows.Forms.ContextMenuStrip, GridUtils.StandardMenuItemKind.OpenExcel, canExport);
                GridUtils.EnableMenuItem(sender as System.Windows.Forms.ContextMenuStrip, GridUtils.StandardMenuItemKind.ExportCSV, canExport);
            }
        }

        internal void DefaultCopyClicked(object sender, EventArgs e)
        {
            // The main form is passed as owner when a configuration exists, otherwise null.
            GridUtils.CopyGridData(BaseConfig.Cfg == null ? null : BaseConfig.Cfg.MainForm, this, false);
        }

        internal void DefaultCopyWithHeadersClicked(object sender, EventArgs e)
        {
            GridUtils.CopyGridData(BaseConfig.Cfg == null ? null : BaseConfig.Cfg.MainForm, this, true);
        }

        internal void DefaultExportExcelClicked(object sender, EventArgs e)
        {
            // The ref field keeps the chosen file name for the next Excel export, whether it
            // starts here or from ExportToExcel.
            GridUtils.ExportToExcelPrompt(this, ref this.lastExcelFileName);
        }

        internal void DefaultOpenExcelClicked(object sender, EventArgs e)
        {
            GridUtils.OpenInExcel(this, BaseConfig.Cfg == null ? null : BaseConfig.Cfg.MainForm, null);
        }

        internal void DefaultExportCSVClicked(object sender, EventArgs e)
        {
            GridUtils.ExportToCSVPrompt(this, ref this.lastCSVFileName);
        }

        /// <summary>
        /// The current strip goes to SafeDispose before a new default menu, wired to this grid's
        /// handlers, takes its place. The new strip is returned.
        /// </summary>
        public ContextMenuStrip SetDefaultContextMenu()
        {
            Utilities.SafeDispose(this.ContextMenuStrip, false);
            this.ContextMenuStrip = GridUtils.CreateDefaultContextMenu(new CancelEventHandler(this.DefaultContextMenuOpening),
                                                                       new EventHandler(this.DefaultCopyClicked),
                                                                       new EventHandler(this.DefaultCopyWithHeadersClicked),
                                                                       new EventHandler(this.DefaultExportExcelClicked),
                                                                       new EventHandler(this.DefaultOpenExcelClicked),
                                                                       new EventHandler(this.DefaultExportCSVClicked));
            return this.ContextMenuStrip;
        }

        public void ExportToExcel()
        {
            GridUtils.ExportToExcelPrompt(this, ref this.lastExcelFileName);
        }

        public void ExportToCSV()
        {
            GridUtils.ExportToCSVPrompt(this, ref lastCSVFileName);            
        }



        #region InitializeComponent

        /// <summary>
        /// pmnuNumericColumn was created with components as its container, so disposing components
        /// also disposes that menu.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the numeric-column menu: Data Bars, a separator, frequency distribution and
        /// Pareto. It also wires the menu's Opening handler and each item's Click handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pmnuNumericColumn = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.pmnuGridColumnDataBars = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator26 = new System.Windows.Forms.ToolStripSeparator();
            this.pmnuGridColumnFreqDistrib = new System.Windows.Forms.ToolStripMenuItem();
            this.pmnuGridColumnPareto = new System.Windows.Forms.ToolStripMenuItem();
            this.pmnuNumericColumn.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // pmnuNumericColumn
            // 
            this.pmnuNumericColumn.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pmnuGridColumnDataBars,
            this.toolStripSeparator26,
            this.pmnuGridColumnFreqDistrib,
            this.pmnuGridColumnPareto});
            this.pmnuNumericColumn.Name = "pmnuNumericColumn";
            this.pmnuNumericColumn.Size = new System.Drawing.Size(227, 76);
            this.pmnuNumericColumn.Opening += new System.ComponentModel.CancelEventHandler(this.pmnuNumericColumn_Opening);
            // 
            // pmnuGridColumnDataBars
            // 
            this.pmnuGridColumnDataBars.Name = "pmnuGridColumnDataBars";
            this.pmnuGridColumnDataBars.Size = new System.Drawing.Size(226, 22);
            this.pmnuGridColumnDataBars.Text = "Data Bars";
            this.pmnuGridColumnDataBars.Click += new System.EventHandler(this.pmnuGridColumnDataBars_Click);
            // 
            // toolStripSeparator26
            // 
            this.toolStripSeparator26.Name = "toolStripSeparator26";
            this.toolStripSeparator26.Size = new System.Drawing.Size(223, 6);
            // 
            // pmnuGridColumnFreqDistrib
            // 
            this.pmnuGridColumnFreqDistrib.Name = "pmnuGridColumnFreqDistrib";
            this.pmnuGridColumnFreqDistrib.Size = new System.Drawing.Size(226, 22);
            this.pmnuGridColumnFreqDistrib.Text = "Show Frequency Distribution";
            this.pmnuGridColumnFreqDistrib.Click += new System.EventHandler(this.pmnuGridColumnFreqDistrib_Click);
            // 
            // pmnuGridColumnPareto
            // 
            this.pmnuGridColumnPareto.Name = "pmnuGridColumnPareto";
            this.pmnuGridColumnPareto.Size = new System.Drawing.Size(226, 22);
            this.pmnuGridColumnPareto.Text = "Show Pareto Chart";
            this.pmnuGridColumnPareto.Click += new System.EventHandler(this.pmnuGridColumnPareto_Click);
            this.pmnuNumericColumn.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Container that owns the numeric-column menu and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ContextMenuStrip pmnuNumericColumn;
        private System.Windows.Forms.ToolStripMenuItem pmnuGridColumnDataBars;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator26;
        private System.Windows.Forms.ToolStripMenuItem pmnuGridColumnFreqDistrib;
        private System.Windows.Forms.ToolStripMenuItem pmnuGridColumnPareto;

        #endregion InitializeComponent
    }

    #region MyGridDataDescriptor

    /// <summary>
    /// Holds a column's minimum and maximum as doubles and maps values to a fraction from 0 to 1.
    /// DateTime and date-string values become OLE Automation dates, so they compare as numbers.
    /// </summary>
    internal class MyGridDataDescriptor
    {
        public double Min { get; private set; }
        public double Max { get; private set; }

        public bool IsNumeric { get; private set; }
        public bool IsDateTime { get; private set; }
        public bool IsStringDateTime { get; private set; }
        public bool UseDefaultView { get; private set; }
        
        public MyGridDataDescriptor(bool isNumeric, bool isDateTime, bool isStringDateTime, bool useDefaultView)
        {
            // Min starts above any value and Max below any, so HasValues is false until Calculate
            // sees at least one value.
            this.Min = Double.MaxValue;
            this.Max = Double.MinValue;

            this.IsNumeric = isNumeric;
            this.IsDateTime = isDateTime;
            this.IsStringDateTime = isStringDateTime;
            this.UseDefaultView = useDefaultView;
        }

        public void Calculate(DataTable table, int columnIndex)
        {
            // The range is reset first, so calling Calculate again never keeps values from an
            // earlier scan.
            this.Min = Double.MaxValue;
            this.Max = Double.MinValue;

            // DefaultView yields only the rows that pass the view's row filter, so filtered-out
            // rows don't widen the range; the Rows branch covers every row.
            if (this.UseDefaultView)
            {
                // If we are using the default view and there is a filter applied
                // to the view (and the column we want to use is in that filter) we will
                // get an exception here. 
                for (int iRow = 0; iRow < table.DefaultView.Count; iRow++)
                {
                    object value = table.DefaultView[iRow][columnIndex];
                    // Null and DBNull cells are skipped, so a column with only nulls leaves Min
                    // above Max.
                    bool null_or_dbnull = (value == null) || Convert.IsDBNull(value);
                    if ( !null_or_dbnull )
                    {
                        double val = this.GetAsDouble(value);
                        if (val < this.Min)
                        {
                            this.Min = val;
                        }
                        if (val > this.Max)
                        {
                            this.Max = val;
                        }
                    }
                }
            }
            else
            {
                for (int iRow = 0; iRow < table.Rows.Count; iRow++)
                {
                    object value = table.Rows[iRow][columnIndex];
                    bool null_or_dbnull = (value == null) || Convert.IsDBNull(value);
                    if (!null_or_dbnull)
                    {
                        double val = this.GetAsDouble(value);
                        if (val < this.Min)
                        {
                            this.Min = val;
                        }
                        if (val > this.Max)
                        {
                            this.Max = val;
                        }
                    }
                }
            }
        }

        public bool HasValues
        {
            get
            {
                // Can't calculate a percentage w/o knowing what the min/max are
                // If the min is still greater than the max - there are no values and we cannot calculate a percentage
                return (this.Min <= this.Max);
            }
        }

        /// <summary>
        /// A failed conversion falls back to the current Min, and GetPerCent maps Min to 0.
        /// </summary>
        public double GetAsDouble(object value)
        {
            return GetAsDouble(value, this.IsNumeric, this.IsDateTime, this.IsStringDateTime, this.Min);
        }

        /// <summary>
        /// Converts by the first flag that is set: numeric, then DateTime, then date string. With
        /// no flag set, or with a string that doesn't parse, defaultValue comes back.
        /// </summary>
        public static double GetAsDouble(object value, bool isNumeric, bool isDateTime, bool isStringDateTime, double defaultValue)
        {
            double dblVal = defaultValue;

            try
            {
                if (isNumeric)
                {
                    dblVal = Convert.ToDouble(value);
                }
                else if (isDateTime)
                {
                    // The cast throws for anything but a DateTime, and the catch below turns that
                    // into defaultValue.
                    dblVal = ((DateTime)value).ToOADate();
                }
                else if (isStringDateTime)
                {
                    DateTime converted = DateTime.MinValue;
                    if (DateTime.TryParse(value.ToString(), out converted))
                    {
                        dblVal = converted.ToOADate();
                    }
                }
            }
            catch
            {
                dblVal = defaultValue;
            }

            return dblVal;
        }

        /// <summary>
        /// Values at or below Min give 0, values at or above Max give 1, and values in between
        /// scale linearly. With Min 10 and Max 50, 10 gives 0, 30 gives 0.5 and 60 gives 1. When
        /// Min equals Max every value gives 0 or 1, and with no values at all every result is 0.
        /// </summary>
        public double GetPerCent(double value)
        {
            double perCent = 0.0;
            if (value > this.Min)
            {
                if (value < this.Max)
                {
                    double totalRange = this.Max - this.Min;
                    double myRange = value - this.Min;
                    perCent = (myRange / totalRange);
                }
                else
                {
                    perCent = 1;
                }
            }

            return perCent;
        }
    }

    #endregion MyGridDataDescriptor

    #region MyHeaderButtonUIElement

    /// <summary>
    /// An Infragistics button element that draws a shared image centred vertically, with a
    /// push-button border only while hot tracked.
    /// </summary>
    internal class MyHeaderButtonUIElement : ButtonUIElement
    {
        public MyHeaderButtonUIElement(UIElement parent)
            : base(parent)
        {
            // The image is static, so turning its white pixels transparent happens once for all
            // instances; the flag stops later constructions from repeating it.
            if (!imageTransparent)
            {
                imageTransparent = true;
                image.MakeTransparent(Color.White);
            }
            this.ImageRegion = DefaultImageRegion;
            this.Appearance = new Infragistics.Win.Appearance();
            this.Appearance.BackColor = Color.Transparent;
        }

        private static Infragistics.Win.ImageRegion DefaultImageRegion = new Infragistics.Win.ImageRegion(Nordemex.MPP.UI.Properties.Resources.MoreButton, Color.Red, new Size(12, 20));
        private static Bitmap image = Nordemex.MPP.UI.Properties.Resources.MoreButton;
        private static bool imageTransparent = false;

        protected override void DrawImage(ref UIElementDrawParams drawParams)
        {
            // The image is drawn unscaled at the element's left edge and centred vertically: a
            // 20-pixel element and a 16-pixel image give a 2-pixel offset.
            drawParams.Graphics.DrawImageUnscaled(image, drawParams.Element.Rect.X, drawParams.Element.Rect.Y + (drawParams.Element.Rect.Height - image.Height) / 2);
        }

        protected override void DrawBorders(ref Infragistics.Win.UIElementDrawParams drawParams)
        {
            // Without hot tracking no border is drawn, so only the image shows over the
            // transparent back color.
            if (this.IsHotTracked)
            {
                System.Windows.Forms.ButtonRenderer.DrawButton(drawParams.Graphics, drawParams.Element.Rect, System.Windows.Forms.VisualStyles.PushButtonState.Hot);
            }
        }
    }

    #endregion MyHeaderButtonUIElement

    /// <summary>
    /// A RichTextBox whose BeginUpdate and EndUpdate turn window redrawing off and on around bulk
    /// changes.
    /// </summary>
    public class MyRichTextBox : RichTextBox
    {
        /// <summary>
        /// Windows message whose wParam tells a window whether to redraw itself.
        /// </summary>
        private const int WM_SETREDRAW = 0x000B;

        public void BeginUpdate()
        {
            // Get the Handle if it exists
            if (this.Handle != IntPtr.Zero)
            {
                // Reading Handle creates the window handle if it doesn't exist yet. A wParam of 0
                // stops redrawing, so each call should be paired with EndUpdate or the box stops
                // updating on screen.
                Utilities.SendMessage(this.Handle, WM_SETREDRAW, IntPtr.Zero, IntPtr.Zero);
            }
        }

        public void EndUpdate()
        {
            // Get the Handle if it exists
            if (this.Handle != IntPtr.Zero)
            {
                // A wParam of 1 turns redrawing back on after BeginUpdate.
                Utilities.SendMessage(this.Handle, WM_SETREDRAW, (IntPtr)1, IntPtr.Zero);
            }
        }

    }
}
