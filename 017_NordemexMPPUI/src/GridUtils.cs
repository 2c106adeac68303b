/*
 * Gives the UI one static API over two grid kinds: MyUltraGrid, an Infragistics UltraGrid built
 * when BaseConfig.Cfg.UsePremiumGrid is true, and DataGridView-based grids such as MyGrid
 * otherwise. CreateGrid builds and styles the chosen grid and adapts its native events to the
 * shared MyGrid* event args. Most public grid operations check IsGrid, then IsDGV, and forward to
 * a DGV or Ultra variant. SetDatasource rewrites a DataTable in place before binding, and
 * ApplyGridOptions then pushes formats and behaviour from BaseConfig.Cfg onto the bound columns.
 * Copy, drag, export, double-click text, selection aggregates and hit tests all read the live
 * selection and data source.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Diagnostics;
using static Nordemex.MPP.Common.Utilities;
using System.Drawing;
using Nordemex.MPP.Common;
using System.Globalization;
using Nordemex.MPP.Common.Licensing;
using Nordemex.MPP.UI.Properties;
using Nordemex.MPP.Office;

namespace Nordemex.MPP.UI
{
    /// <summary>
    /// All members are static and keep no per-grid state. The only shared fields are the two lazily
    /// built export dialogs; everything else comes from the grid passed in and from BaseConfig.Cfg.
    /// </summary>
    public class GridUtils
    {
        /// <summary>
        /// Common data-error args. CreateGrid copies the grid's own flag into ThrowException before
        /// calling the handler and copies it back afterwards. Only ThrowException is copied back;
        /// Cancel, inherited from CancelEventArgs, is not passed to either grid.
        /// </summary>
        public class MyGridDataErrorEventArgs : System.ComponentModel.CancelEventArgs
        {
            public bool ThrowException { get; set; }

            /// <summary>
            /// Both adapters in CreateGrid overwrite this false default before the handler runs.
            /// </summary>
            public MyGridDataErrorEventArgs()
            {
                ThrowException = false;
            }
        }

        public delegate void MyGridDataErrorDelegate(object sender, MyGridDataErrorEventArgs e);

        /// <summary>
        /// RowIndex is -1 when the UltraGrid adapter reports a header double-click. The DGV adapter
        /// passes DataGridView's own indices, which also use -1 for the header row.
        /// </summary>
        public class MyGridCellDoubleClickEventArgs : EventArgs
        {
            public int ColumnIndex { get; private set; }
            public int RowIndex { get; private set; }

            public MyGridCellDoubleClickEventArgs(int columnIndex, int rowIndex)
            {
                ColumnIndex = columnIndex;
                RowIndex = rowIndex;
            }
        }

        public delegate void MyGridCellDoubleClickDelegate(object sender, MyGridCellDoubleClickEventArgs e);

        /// <summary>
        /// SelectedCount is a number of selected cells, not rows, because both adapters read the
        /// grid's selected-cell collection.
        /// </summary>
        public class MyGridSelectionChangedEventArgs : EventArgs
        {
            public int SelectedCount { get; private set; }

            public MyGridSelectionChangedEventArgs(int selectedCount)
            {
                SelectedCount = selectedCount;
            }
        }

        public delegate void MyGridSelectionChangedDelegate(object sender, MyGridSelectionChangedEventArgs e);

        /// <summary>
        /// The UltraGrid adapter always reports Reset, raised from InitializeLayout. The DGV
        /// adapter forwards the list change type from DataBindingComplete.
        /// </summary>
        public class MyGridDataBindingCompleteEventArgs : EventArgs
        {
            public System.ComponentModel.ListChangedType ListChangedType { get; private set; }

            public MyGridDataBindingCompleteEventArgs(System.ComponentModel.ListChangedType listChangedType)
            {
                ListChangedType = listChangedType;
            }
        }

        public delegate void MyGridDataBindingCompleteDelegate(object sender, MyGridDataBindingCompleteEventArgs e);

        //special appearance formatter for the UltraGrid

        class MyUltraGridAppearanceFormat : IValueAppearance, ICloneable
        {
            /// <summary>
            /// PropertyChanged belongs to IValueAppearance. Its subscribers are kept in this field
            /// through Delegate.Combine and Delegate.Remove.
            /// </summary>
            private EventHandler m_EventPropertyChanged;
            /// <summary>
            /// This is the grid whose CellFormatting this appearance raises. ApplyGridOptionsUltra
            /// gives each band 0 column its own instance, and Clone keeps the link to the same
            /// grid.
            /// </summary>
            private MyUltraGrid grid = null;
            public MyUltraGridAppearanceFormat(MyUltraGrid grid)
            {
                this.grid = grid;
            }
            public event EventHandler PropertyChanged
            {
                add
                {
                    this.m_EventPropertyChanged = (EventHandler)Delegate.Combine(
                        this.m_EventPropertyChanged, value);
                }
                remove
                {
                    this.m_EventPropertyChanged = (EventHandler)Delegate.Remove(
                        this.m_EventPropertyChanged, value);
                }
            }

            #region IValueAppearance Members

            /// <summary>
            /// The UltraGrid calls this for each cell whose column carries this value-based
            /// appearance. Only null or DBNull values get custom colours, and only while the cell
            /// is neither selected nor active, so highlight colours stay as they are. The grid's
            /// CellFormatting handlers receive the colours resolved so far and may change them. A
            /// colour is written back only when the flags still ask for it and the handler actually
            /// changed it. Value changes made by a handler are ignored on this path.
            /// </summary>
            public void ResolveAppearance(ref AppearanceData appData, ref AppearancePropFlags flags, object dataValue, IConditionContextProvider context)
            {
                // Null references and DBNull both count as empty values.
                bool isDBNull = (dataValue == System.DBNull.Value) || (dataValue == null);
                // The context must be a cell. Any other context, or none at all, leaves appData
                // unchanged.
                bool hasContext = (context != null) && (context.Context is UltraGridCell);

                if (grid != null)
                {
                    if (hasContext)
                    {
                        bool selected = hasContext ? (context.Context as UltraGridCell).Selected : false;
                        bool activeCell = hasContext ? (context.Context as UltraGridCell).IsActiveCell : false;
                        // The flags say which appearance properties are still being resolved. If
                        // neither colour is requested, a handler has nothing to change, so the
                        // event is skipped.
                        bool backColorChange = (flags & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor;
                        bool foreColorChange = (flags & AppearancePropFlags.ForeColor) == AppearancePropFlags.ForeColor;

                        if (isDBNull && !selected && !activeCell && (backColorChange || foreColorChange))
                        {
                            Type dataType = (context.Context as UltraGridCell).Column.DataType;
                            // The args take their column and row indices from the cell, and they
                            // start with the current back and fore colours.
                            MyGridCellFormattingEventArgs args = new MyGridCellFormattingEventArgs((context.Context as UltraGridCell).Column.Index, (context.Context as UltraGridCell).Row.Index, dataValue, appData.BackColor, appData.ForeColor, dataType);
                            grid.OnCellFormatting(args);
                            if (((flags & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor) && (appData.BackColor != args.BackColor))
                            {
                                appData.BackColor = args.BackColor;
                            }
                            if (((flags & AppearancePropFlags.ForeColor) == AppearancePropFlags.ForeColor) && (appData.ForeColor != args.ForeColor))
                            {
                                appData.ForeColor = args.ForeColor;
                            }
                        }
                    }
                }
            }

            #endregion

            #region ICloneable Members

            /// <summary>
            /// A clone points to the same grid but starts with no PropertyChanged subscribers.
            /// </summary>
            public object Clone()
            {
                return new MyUltraGridAppearanceFormat(grid);
            }

            #endregion
        }

        public delegate void MyGridCellFormattingDelegate(object sender, MyGridCellFormattingEventArgs e);

        /// <summary>
        /// Value, BackColor and ForeColor are writable. The DGV adapter copies all three back into
        /// the formatted value and the cell style. The UltraGrid path reads back only the colours,
        /// and it raises this event only for empty cells. DataType is the column's data type on the
        /// UltraGrid and the DataGridView's DesiredType on the DGV side.
        /// </summary>
        public class MyGridCellFormattingEventArgs : EventArgs
        {
            public int ColumnIndex { get; private set; }
            public int RowIndex { get; private set; }
            public object Value { get; set; }
            public System.Drawing.Color BackColor { get; set; }
            public System.Drawing.Color ForeColor { get; set; }
            public Type DataType { get; private set; }

            public MyGridCellFormattingEventArgs(int columnIndex, int rowIndex, object value, System.Drawing.Color backColor, System.Drawing.Color foreColor, Type dataType)
            {
                ColumnIndex = columnIndex;
                RowIndex = rowIndex;
                Value = value;
                BackColor = backColor;
                ForeColor = foreColor;
                DataType = dataType;
            }
        }

        #region Filtering support

        /// <summary>
        /// This is the plain enum cast, the reverse of IntToFilterUIType for the values 0 to 2.
        /// </summary>
        public static int FilterUITypeToInt(FilterUIType type)
        {
            return (int)type;
        }

        /// <summary>
        /// Values 0 to 2 are cast directly. Any other stored integer, such as -1 or 7, falls back
        /// to the value 0.
        /// </summary>
        public static FilterUIType IntToFilterUIType(int typeInt)
        {
            if (typeInt >= 0 && typeInt <= 2)
                return (FilterUIType)typeInt;
            else
                return (FilterUIType)0;
        }

        public static int RowFilterActionToInt(RowFilterAction type)
        {
            return (int)type;
        }

        /// <summary>
        /// Values 0 to 3 are cast directly. Out-of-range input such as 9 falls back to 3, whereas
        /// IntToFilterUIType falls back to 0.
        /// </summary>
        public static RowFilterAction IntToRowFilterAction(int typeInt)
        {
            if (typeInt >= 0 && typeInt <= 3)
                return (RowFilterAction)typeInt;
            else
                return (RowFilterAction)3;
        }

        /// <summary>
        /// The keys are the integers that IntToFilterUIType accepts. The value 0 is not offered
        /// here, although IntToFilterUIType maps invalid input to it.
        /// </summary>
        public static Dictionary<int, string> GetFilterUITypeItems()
        {
            return new Dictionary<int, string>
            {
                { 1, "Display filtering icons in column headers" },
                { 2, "Display a separate filtering row in grid" }
            };
        }

        /// <summary>
        /// The keys are integers for IntToRowFilterAction. The value 3 is listed first and is also
        /// the fallback for out-of-range values; 0 is not offered.
        /// </summary>
        public static Dictionary<int, string> GetFilterActionItems()
        {
            return new Dictionary<int, string>
            {
                { 3, "Hide filtered-out rows" },
                { 2, "Disable filtered-out rows" },
                { 1, "Change appearance of filtered-out rows" }
            };
        }

        #endregion

        #region GridUtils

        /// <summary>
        /// The dialog is created on the first Excel prompt and then reused for the life of the
        /// process, so the last chosen file name carries over to the next export.
        /// </summary>
        static SaveFileDialog dlgExportExcel;
        /// <summary>
        /// This is the CSV counterpart of dlgExportExcel. It is built on the first CSV prompt and
        /// reused afterwards.
        /// </summary>
        static SaveFileDialog dlgExportCSV;

        /// <summary>
        /// Callers depend on the check order: anything that passes IsGrid but fails IsDGV is cast
        /// to UltraGrid or MyUltraGrid.
        /// </summary>
        public static bool IsGrid(Control c)
        {
            return (c != null) && ((c is MyUltraGrid) || (c is MyGrid) || (c is DataGridView));
        }

        /// <summary>
        /// Returns true for MyGrid and for any DataGridView. The dispatch methods use it to pick
        /// the DGV path.
        /// </summary>
        public static bool IsDGV(Control c)
        {
            return (c != null) && ((c is MyGrid) || (c is DataGridView));
        }

        /// <summary>
        /// Builds an UltraGrid or a DataGridView depending on BaseConfig.Cfg.UsePremiumGrid. Each
        /// non-null handler is wired through a small lambda that converts native event args to the
        /// shared ones. For data errors and DGV formatting, the lambda also copies the handler's
        /// results back. Null handlers are simply not attached. The returned control is already
        /// parented, docked to fill and bound to dataSource.
        /// </summary>
        public static Control CreateGrid(Control parent, object dataSource, ContextMenuStrip contextMenu, MyGridColumnMenuOpening columnMenuOpeningHandler, MyGridDataErrorDelegate dataErrorHandler, MyGridCellDoubleClickDelegate cellDoubleClickHandler, MyGridDataBindingCompleteDelegate dataBindingCompleteHandler, MyGridCellFormattingDelegate cellFormattingHandler, MyGridSelectionChangedDelegate selectionChangedHandler)
        {
            Control result = null;
            if (BaseConfig.Cfg.UsePremiumGrid == true)
            {
                // CreateUltra always returns a MyUltraGrid, so the later casts to UltraGrid and
                // MyUltraGrid in this branch both succeed.
                result = CreateUltra(parent, dataSource, contextMenu, columnMenuOpeningHandler);
                if (dataErrorHandler != null)
                {
                    (result as UltraGrid).CellDataError += (sender, e) =>
                    {
                        MyGridDataErrorEventArgs args = new MyGridDataErrorEventArgs();
                        // The grid's RaiseErrorEvent goes in as ThrowException, and whatever the
                        // handler leaves there is copied back out.
                        args.ThrowException = e.RaiseErrorEvent;
                        dataErrorHandler(sender, args);
                        e.RaiseErrorEvent = args.ThrowException;
                    };
                }
                if (cellDoubleClickHandler != null)
                {
                    (result as UltraGrid).DoubleClickCell += (sender, e) =>
                    {
                        MyGridCellDoubleClickEventArgs args = new MyGridCellDoubleClickEventArgs(e.Cell.Column.Index, e.Cell.Row.Index);
                        cellDoubleClickHandler(sender, args);
                    };
                    (result as UltraGrid).DoubleClickHeader += (sender, e) =>
                    {
                        // Header double-clicks are reported with row index -1. This matches the
                        // DataGridView convention used by the DGV branch and by
                        // GetGridDoubleClickText.
                        MyGridCellDoubleClickEventArgs args = new MyGridCellDoubleClickEventArgs(e.Header.Column.Index, -1);
                        cellDoubleClickHandler(sender, args);
                    };
                }
                if (dataBindingCompleteHandler != null)
                {
                    (result as UltraGrid).InitializeLayout += (sender, e) =>
                    {
                        // Every new binding of the data source is reported as Reset.
                        MyGridDataBindingCompleteEventArgs args = new MyGridDataBindingCompleteEventArgs(System.ComponentModel.ListChangedType.Reset);
                        dataBindingCompleteHandler(sender, args);
                    };
                }
                if (cellFormattingHandler != null)
                {
                    (result as MyUltraGrid).CellFormatting += (sender, e) =>
                    {
                        // MyUltraGrid already raises MyGridCellFormattingEventArgs from
                        // MyUltraGridAppearanceFormat, so the args pass through unchanged.
                        cellFormattingHandler(sender, e);
                    };
                }
                if (selectionChangedHandler != null)
                {
                    (result as UltraGrid).AfterSelectChange += (sender, e) =>
                    {
                        MyGridSelectionChangedEventArgs args = new MyGridSelectionChangedEventArgs((sender as UltraGrid).Selected.Cells.Count);
                        selectionChangedHandler(sender, args);
                    };
                }
                (result as UltraGrid).KeyDown += new KeyEventHandler((sender, e) =>
                {
                    // Ctrl+A is wired only for the UltraGrid, where SelectAll adds every row to
                    // the selection.
                    if (e.Control && e.KeyCode == Keys.A)
                    {
                        SelectAll(sender as Control);
                    }
                });
            }
            else
            {
                result = CreateDGV(parent, dataSource, contextMenu, columnMenuOpeningHandler);
                if (dataErrorHandler != null)
                {
                    (result as MyGrid).DataError += (sender, e) =>
                    {
                        MyGridDataErrorEventArgs args = new MyGridDataErrorEventArgs();
                        // The DataGridView's ThrowException makes the same round trip through the
                        // handler as RaiseErrorEvent does on the UltraGrid.
                        args.ThrowException = e.ThrowException;
                        dataErrorHandler(sender, args);
                        e.ThrowException = args.ThrowException;
                    };
                }
                if (cellDoubleClickHandler != null)
                {
                    (result as MyGrid).CellDoubleClick += (sender, e) =>
                    {
                        MyGridCellDoubleClickEventArgs args = new MyGridCellDoubleClickEventArgs(e.ColumnIndex, e.RowIndex);
                        cellDoubleClickHandler(sender, args);
                    };
                }
                if (dataBindingCompleteHandler != null)
                {
                    (result as MyGrid).DataBindingComplete += (sender, e) =>
                    {
                        MyGridDataBindingCompleteEventArgs args = new MyGridDataBindingCompleteEventArgs(e.ListChangedType);
                        dataBindingCompleteHandler(sender, args);
                    };
                }
                if (cellFormattingHandler != null)
                {
                    (result as MyGrid).CellFormatting += (sender, e) =>
                    {
                        // The DGV passes its formatting value, cell-style colours and DesiredType.
                        // It then writes all three editable values back, so a handler can replace
                        // the displayed value as well as the colours.
                        MyGridCellFormattingEventArgs args = new MyGridCellFormattingEventArgs(e.ColumnIndex, e.RowIndex, e.Value, e.CellStyle.BackColor, e.CellStyle.ForeColor, e.DesiredType);
                        cellFormattingHandler(sender, args);
                        e.Value = args.Value;
                        e.CellStyle.BackColor = args.BackColor;
                        e.CellStyle.ForeColor = args.ForeColor;
                    };
                }
                if (selectionChangedHandler != null)
                {
                    (result as MyGrid).SelectionChanged += (sender, e) =>
                    {
                        MyGridSelectionChangedEventArgs args = new MyGridSelectionChangedEventArgs((sender as MyGrid).SelectedCells.Count);
                        selectionChangedHandler(sender, args);
                    };
                }
            }
            return result;
        }

        /// <summary>
        /// Builds a read-only MyUltraGrid with system-colour appearances, dotted cell borders,
        /// extended cell selection, multi-column header sorting and an Outlook-style group-by band.
        /// The font comes from BaseConfig.Cfg.QAGridFont. Binding happens before the Layout handler
        /// is attached, and that handler then reapplies the configured options on each layout.
        /// </summary>
        private static UltraGrid CreateUltra(Control parent, object dataSource, ContextMenuStrip contextMenu, MyGridColumnMenuOpening columnMenuOpeningHandler)
        {
            MyUltraGrid result = new MyUltraGrid(columnMenuOpeningHandler);

            // There are twelve separate Appearance objects, one per layout slot. appearance6 is
            // assigned as ActiveRowAppearance with no properties set.
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();

            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;

            result.DisplayLayout.Appearance = appearance1;
            result.DisplayLayout.BorderStyle = UIElementBorderStyle.Solid;
            result.DisplayLayout.CaptionVisible = DefaultableBoolean.False;
            appearance2.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance2.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance2.BackGradientStyle = GradientStyle.Vertical;
            appearance2.BorderColor = System.Drawing.SystemColors.Window;

            result.DisplayLayout.GroupByBox.Appearance = appearance2;
            appearance3.ForeColor = System.Drawing.SystemColors.GrayText;

            result.DisplayLayout.GroupByBox.BandLabelAppearance = appearance3;
            result.DisplayLayout.GroupByBox.BorderStyle = UIElementBorderStyle.Solid;
            appearance4.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance4.BackColor2 = System.Drawing.SystemColors.Control;
            appearance4.BackGradientStyle = GradientStyle.ForwardDiagonal;
            appearance4.ForeColor = System.Drawing.SystemColors.GrayText;

            result.DisplayLayout.GroupByBox.PromptAppearance = appearance4;
            result.DisplayLayout.MaxColScrollRegions = 1;
            result.DisplayLayout.MaxRowScrollRegions = 1;

            appearance5.BackColor = System.Drawing.SystemColors.Highlight;
            appearance5.ForeColor = System.Drawing.SystemColors.HighlightText;

            result.DisplayLayout.Override.ActiveCellAppearance = appearance5;
            result.DisplayLayout.Override.ActiveRowAppearance = appearance6;
            result.DisplayLayout.Override.BorderStyleCell = UIElementBorderStyle.Dotted;
            result.DisplayLayout.Override.BorderStyleRow = UIElementBorderStyle.Dotted;
            // Alternate rows get a fixed Gainsboro background rather than a system colour.
            result.DisplayLayout.Override.RowAlternateAppearance.BackColor = System.Drawing.Color.Gainsboro;
            appearance7.BackColor = System.Drawing.SystemColors.Window;

            result.DisplayLayout.Override.CardAreaAppearance = appearance7;
            appearance8.BorderColor = System.Drawing.Color.Silver;
            appearance8.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;

            result.DisplayLayout.Override.CellAppearance = appearance8;
            result.DisplayLayout.Override.CellPadding = 0;
            appearance9.BackColor = System.Drawing.SystemColors.Control;
            appearance9.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance9.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance9.BackGradientStyle = GradientStyle.ForwardDiagonal;
            appearance9.BorderColor = System.Drawing.SystemColors.Window;

            result.DisplayLayout.Override.GroupByRowAppearance = appearance9;
            appearance10.TextHAlign = Infragistics.Win.HAlign.Left;
            appearance10.TextVAlign = Infragistics.Win.VAlign.Middle;

            result.DisplayLayout.Override.HeaderAppearance = appearance10;
            result.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            result.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.Standard;
            appearance11.BackColor = System.Drawing.SystemColors.Window;
            appearance11.BorderColor = System.Drawing.Color.Silver;

            result.DisplayLayout.Override.RowAppearance = appearance11;
            appearance12.BackColor = System.Drawing.SystemColors.ControlLight;

            result.DisplayLayout.Override.TemplateAddRowAppearance = appearance12;
            result.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            result.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            result.DisplayLayout.UseFixedHeaders = true;
            result.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            result.DisplayLayout.Override.FilteredOutRowAppearance.ForeColor = System.Drawing.SystemColors.GrayText;
            result.DisplayLayout.Override.RowSelectorHeaderStyle = Infragistics.Win.UltraWinGrid.RowSelectorHeaderStyle.ColumnChooserButton;
            result.DisplayLayout.Override.RowSelectorAppearance.BorderColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.ButtonFace);
            result.DisplayLayout.Override.FixedCellAppearance.BackColor = System.Drawing.Color.AntiqueWhite;
            result.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.Extended;
            // Null cells show the literal text NULL. Their colours can still be changed through
            // CellFormatting via MyUltraGridAppearanceFormat.
            result.DisplayLayout.Override.NullText = "NULL";
            // Adding, deleting and editing are all switched off, so the grid only displays data.
            // Clicking a cell selects it instead of entering edit mode.
            result.DisplayLayout.Override.AllowAddNew = AllowAddNew.No;
            result.DisplayLayout.Override.AllowDelete = DefaultableBoolean.False;
            result.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.False;
            result.DisplayLayout.Override.CellClickAction = CellClickAction.CellSelect;

            result.Font = BaseConfig.Cfg.QAGridFont;
            result.Parent = parent;
            result.Dock = System.Windows.Forms.DockStyle.Fill;
            if (contextMenu != null)
            {
                result.ContextMenuStrip = contextMenu;
            }
            else
            {
                // With no menu passed in, the default menu is wired to the grid's own Default*
                // handlers. CreateDefaultContextMenu turns these into the Copy items and an Export
                // submenu.
                result.ContextMenuStrip = CreateDefaultContextMenu(result.DefaultContextMenuOpening, result.DefaultCopyClicked, result.DefaultCopyWithHeadersClicked, result.DefaultExportExcelClicked, result.DefaultOpenExcelClicked, result.DefaultExportCSVClicked);
            }
            // SetDatasource may rename columns and replace array columns in the caller's DataTable
            // before binding it.
            SetDatasource(result, dataSource);
            // Layout fires repeatedly, so the options are reapplied on every layout pass. The
            // grid's ColumnSizesAdjusted flag keeps the numeric-column widening from repeating.
            result.Layout += new LayoutEventHandler(DefaultUltraGrid_Layout);
            return result;
        }

        /// <summary>
        /// Runs on each Layout event with isDataBinding false, so numeric columns are widened only
        /// on the first pass. Exceptions are logged and swallowed so that a formatting error does
        /// not escape the layout event.
        /// </summary>
        private static void DefaultUltraGrid_Layout(object sender, LayoutEventArgs e)
        {
            try
            {
                ApplyGridOptionsUltra(sender as MyUltraGrid, false, false);
            }
            catch (Exception ex)
            {
                Nordemex.MPP.Common.Utilities.Log.error(ex);
            }
        }

        /// <summary>
        /// Builds a read-only MyGrid without add or delete rows. Text wrapping, row autosize, font
        /// and the clipboard header mode come from BaseConfig.Cfg. No column formats are applied
        /// here; those come from ApplyGridOptionsDGV.
        /// </summary>
        private static MyGrid CreateDGV(Control parent, object dataSource, ContextMenuStrip contextMenu, MyGridColumnMenuOpening columnMenuOpeningHandler)
        {
            MyGrid result = new MyGrid(columnMenuOpeningHandler);
            result.Font = BaseConfig.Cfg.QAGridFont;
            result.DefaultCellStyle.WrapMode = BaseConfig.Cfg.QAWrapGridText ? DataGridViewTriState.True : DataGridViewTriState.False;
            result.AutoSizeRowsMode = BaseConfig.Cfg.QAGridRowAutosizeMode;
            result.Parent = parent;
            result.Dock = System.Windows.Forms.DockStyle.Fill;
            result.ReadOnly = true;
            result.AllowUserToAddRows = false;
            result.AllowUserToDeleteRows = false;
            if (BaseConfig.Cfg.QAShowRowNumbersInGrid)
            {
                // The row-number column is inserted at position 0 before binding, so the bound
                // columns follow it, and its empty DataPropertyName keeps it unbound.
                // HasRowNumbers tells GetHitTestInfo to subtract one from hit column indices.
                // ApplyGridOptionsDGV works out the same shift from the column counts.
                DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
                col.DataPropertyName = string.Empty;
                col.HeaderText = "Row #";
                col.SortMode = DataGridViewColumnSortMode.NotSortable;
                result.Columns.Insert(0, col);
                result.HasRowNumbers = true;
            }

            SetDatasource(result, dataSource);

            // ApplyGridOptionsDGV sets the same clipboard mode again from the current setting, so
            // later option changes reach existing grids.
            result.ClipboardCopyMode = BaseConfig.Cfg.QACopyWithHeaders ? DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText : DataGridViewClipboardCopyMode.EnableWithoutHeaderText;

            if (contextMenu != null)
            {
                result.ContextMenuStrip = contextMenu;
            }
            else
            {
                result.ContextMenuStrip = CreateDefaultContextMenu(result.DefaultContextMenuOpening, result.DefaultCopyClicked, result.DefaultCopyWithHeadersClicked, result.DefaultExportExcelClicked, result.DefaultOpenExcelClicked, result.DefaultExportCSVClicked);
            }
            return result;
        }

        /// <summary>
        /// Returns 20 by 20 for anything that is not a grid. For an UltraGrid, the row selector
        /// width and default row height are returned in place of DataGridView's row header width
        /// and column header height.
        /// </summary>
        public static void GetHeadersDimensions(Control c, out int rowHeadersWidth, out int columnHeadersHeight)
        {
            rowHeadersWidth = 20;
            columnHeadersHeight = 20;
            if (IsGrid(c))
            {
                if (IsDGV(c))
                {
                    rowHeadersWidth = (c as DataGridView).RowHeadersWidth;
                    columnHeadersHeight = (c as DataGridView).ColumnHeadersHeight;
                }
                else
                {
                    rowHeadersWidth = (c as UltraGrid).DisplayLayout.Override.RowSelectorWidth;
                    columnHeadersHeight = (c as UltraGrid).DisplayLayout.Override.DefaultRowHeight;
                }
            }
        }

        /// <summary>
        /// Formats the bound columns of a DataTable source by data type. DateTime gets
        /// QADateTimeFormat, integral types get QAIntFormat, and other numeric types get
        /// QANumericFormat. Each format is applied only when its setting is non-empty, so an empty
        /// setting leaves the previous format in place. Every grid column, bound or not, gets
        /// QAGridColumnAutosizeMode. Sources other than a DataTable only get the clipboard mode.
        /// </summary>
        private static void ApplyGridOptionsDGV(DataGridView grid, bool refresh)
        {
            grid.ClipboardCopyMode = BaseConfig.Cfg.QACopyWithHeaders ? DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText : DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            var ds = grid.DataSource as DataTable;
            if (ds != null)
            {
                // Extra leading grid columns, such as the row-number column from CreateDGV, shift
                // the mapping. For example, 6 grid columns over 5 table columns give offset 1, so
                // grid column i shows table column i - 1. A grid with fewer columns than the table
                // gives a negative difference, which is clamped to 0.
                int offset = grid.Columns.Count - ds.Columns.Count;
                if (offset < 0) offset = 0;
                int rng = ds.Columns.Count + offset;
                // The loop end is capped by the grid column count. In the example above, rng = 5 + 1
                // = 6, which equals the 6 grid columns, so every grid column from 1 to 5 gets its
                // format.
                if (rng > ds.Columns.Count || rng > grid.Columns.Count)
                {
                    rng = Math.Min(ds.Columns.Count + offset, grid.Columns.Count);
                }
                // Table columns are matched to grid columns by position, not by name.
                for (int i = offset; i < rng; i++)
                {
                    DataColumn col = ds.Columns[i - offset];
                    DataGridViewColumn gridCol = grid.Columns[i];

                    if (col.DataType == typeof(DateTime))
                    {
                        if (!String.IsNullOrEmpty(BaseConfig.Cfg.QADateTimeFormat))
                            gridCol.DefaultCellStyle.Format = BaseConfig.Cfg.QADateTimeFormat;
                    }
                    else
                    {
                        if (DataTypesHelper.SysIsNumericType(col.DataType))
                        {
                            if (DataTypesHelper.SysIsIntegralType(col.DataType))
                            {
                                if (!String.IsNullOrEmpty(BaseConfig.Cfg.QAIntFormat))
                                    gridCol.DefaultCellStyle.Format = BaseConfig.Cfg.QAIntFormat;
                            }
                            else
                            {
                                if (!String.IsNullOrEmpty(BaseConfig.Cfg.QANumericFormat))
                                    gridCol.DefaultCellStyle.Format = BaseConfig.Cfg.QANumericFormat;
                            }
                        }
                    }
                    gridCol.AutoSizeMode = BaseConfig.Cfg.QAGridColumnAutosizeMode;
                }
                // The leading unbound columns get only the autosize mode, with no format.
                for (int i = 0; i < offset; i++)
                {
                    DataGridViewColumn gridCol = grid.Columns[i];
                    gridCol.AutoSizeMode = BaseConfig.Cfg.QAGridColumnAutosizeMode;
                }
            }
            if (refresh)
            {
                grid.Refresh();
            }

        }

        /// <summary>
        /// Formats band 0 columns by position against a DataTable source and attaches one
        /// MyUltraGridAppearanceFormat per column. It translates the DataGridView-style autosize
        /// setting into an UltraGrid autoresize. It also copies row number, sizing, wrapping, copy,
        /// filtering, grouping and summary settings from BaseConfig.Cfg. Non-DataTable sources skip
        /// the column formatting but still get these layout settings.
        /// </summary>
        private static void ApplyGridOptionsUltra(MyUltraGrid grid, bool refresh, bool isDataBinding)
        {
            var ds = grid.DataSource as DataTable;
            if (ds !=null && grid.DisplayLayout.Bands.Count > 0 && grid.DisplayLayout.Bands[0].Columns.Count > 0)
            {
                // Only the smaller of the two column counts is visited. A band with 3 columns over
                // a 5-column table formats columns 0 to 2.
                for (int i = 0; i < Math.Min(ds.Columns.Count, grid.DisplayLayout.Bands[0].Columns.Count); i++)
                {
                    DataColumn col = ds.Columns[i];
                    UltraGridColumn gridCol = grid.DisplayLayout.Bands[0].Columns[i];

                    if (col.DataType == typeof(DateTime))
                    {
                        if (!String.IsNullOrEmpty(BaseConfig.Cfg.QADateTimeFormat))
                        {
                            // Date columns format with the invariant culture, so QADateTimeFormat
                            // renders the same way whatever the user's regional settings are.
                            gridCol.FormatInfo = CultureInfo.InvariantCulture;
                            gridCol.Format = BaseConfig.Cfg.QADateTimeFormat;
                        }
                    }
                    else
                    {
                        if (DataTypesHelper.SysIsNumericType(col.DataType))
                        {
                            if (DataTypesHelper.SysIsIntegralType(col.DataType))
                            {
                                if (!String.IsNullOrEmpty(BaseConfig.Cfg.QAIntFormat))
                                    gridCol.Format = BaseConfig.Cfg.QAIntFormat;
                            }
                            else
                            {
                                if (!String.IsNullOrEmpty(BaseConfig.Cfg.QANumericFormat))
                                    gridCol.Format = BaseConfig.Cfg.QANumericFormat;
                            }
                        }
                    }
                    // The null check keeps an existing appearance, so repeated Layout passes do
                    // not replace the instance already attached.
                    if (gridCol.ValueBasedAppearance == null && grid != null)
                    {
                        gridCol.ValueBasedAppearance = new MyUltraGridAppearanceFormat(grid);
                    }
                }
            }
            PerformAutoSizeType pas = PerformAutoSizeType.None;
            bool columnHeadersIncluded = false;
            // None and NotSet mean no autoresize. DisplayedCells and DisplayedCellsExceptHeader
            // size from the visible rows, and every other mode sizes from all rows in the band.
            // The two ExceptHeader modes leave headers out of the measurement. For example,
            // AllCellsExceptHeader gives AllRowsInBand with headers excluded.
            if (BaseConfig.Cfg.QAGridColumnAutosizeMode != DataGridViewAutoSizeColumnMode.None && BaseConfig.Cfg.QAGridColumnAutosizeMode != DataGridViewAutoSizeColumnMode.NotSet)
            {
                pas = (BaseConfig.Cfg.QAGridColumnAutosizeMode == DataGridViewAutoSizeColumnMode.DisplayedCells || BaseConfig.Cfg.QAGridColumnAutosizeMode == DataGridViewAutoSizeColumnMode.DisplayedCellsExceptHeader) ? PerformAutoSizeType.VisibleRows : PerformAutoSizeType.AllRowsInBand;
                columnHeadersIncluded = !(BaseConfig.Cfg.QAGridColumnAutosizeMode == DataGridViewAutoSizeColumnMode.DisplayedCellsExceptHeader || BaseConfig.Cfg.QAGridColumnAutosizeMode == DataGridViewAutoSizeColumnMode.AllCellsExceptHeader);
            }

            // Row numbers come from row selectors showing each row's visible index, not from an
            // extra column as in CreateDGV.
            grid.DisplayLayout.Override.RowSelectorNumberStyle = BaseConfig.Cfg.QAShowRowNumbersInGrid ? RowSelectorNumberStyle.VisibleIndex : RowSelectorNumberStyle.None;
            grid.DisplayLayout.Override.RowSelectors = BaseConfig.Cfg.QAShowRowNumbersInGrid ? DefaultableBoolean.True : DefaultableBoolean.False;
            grid.DisplayLayout.Override.RowSizing = (BaseConfig.Cfg.QAGridRowAutosizeMode == DataGridViewAutoSizeRowsMode.None) ? RowSizing.Default : RowSizing.AutoFree;
            grid.DisplayLayout.Override.CellMultiLine = BaseConfig.Cfg.QAWrapGridText ? DefaultableBoolean.True : DefaultableBoolean.False;
            grid.DisplayLayout.Override.AllowMultiCellOperations = BaseConfig.Cfg.QACopyWithHeaders ? AllowMultiCellOperation.CopyWithHeaders : AllowMultiCellOperation.Copy;
            grid.DisplayLayout.Override.AllowRowFiltering = BaseConfig.Cfg.GridAllowFiltering ? DefaultableBoolean.True : DefaultableBoolean.False;
            // The stored integers go through the range-checked converters, so an out-of-range
            // setting falls back to 0 or 3.
            grid.DisplayLayout.Override.FilterUIType = IntToFilterUIType(BaseConfig.Cfg.GridFilteringType);
            grid.DisplayLayout.Override.RowFilterAction = IntToRowFilterAction(BaseConfig.Cfg.GridFilteringAction);
            grid.DisplayLayout.Override.AllowGroupBy = BaseConfig.Cfg.GridAllowGrouping ? DefaultableBoolean.True : DefaultableBoolean.False;
            grid.DisplayLayout.GroupByBox.Hidden = !BaseConfig.Cfg.GridAllowGrouping;
            grid.DisplayLayout.Override.AllowRowSummaries = BaseConfig.Cfg.GridAllowRowSummaries ? AllowRowSummaries.SingleSummary : AllowRowSummaries.False;
            grid.DisplayLayout.Override.GroupBySummaryDisplayStyle = GroupBySummaryDisplayStyle.Text;
            grid.DisplayLayout.Override.SummaryDisplayArea = SummaryDisplayAreas.Bottom | SummaryDisplayAreas.InGroupByRows;
            if (pas != PerformAutoSizeType.None)
            {
                grid.DisplayLayout.PerformAutoResizeColumns(true, pas, columnHeadersIncluded);
            }
            // ColumnSizesAdjusted makes the 20-pixel widening happen once per grid, but a
            // data-binding call widens again even when the flag is set. The widening runs after
            // autoresize, so a numeric column autosized to 80 ends at 100.
            if (isDataBinding || !grid.ColumnSizesAdjusted)
            {
                grid.ColumnSizesAdjusted = true;
                //super width for numeric columns
                foreach (UltraGridColumn c in grid.DisplayLayout.Bands[0].Columns)
                {
                    if (DataTypesHelper.SysIsNumericType(c.DataType))
                    {
                        c.Width +=20;
                    }
                }
            }
            if (refresh)
            {
                grid.Refresh();
            }
        }

        /// <summary>
        /// isDataBinding matters only for the UltraGrid, where it forces the numeric widening.
        /// refresh forces an immediate repaint on either grid.
        /// </summary>
        public static void ApplyGridOptions(Control c, bool refresh, bool isDataBinding)
        {
            if (IsGrid(c))
            {
                if (IsDGV(c))
                    ApplyGridOptionsDGV(c as DataGridView, refresh);
                else
                    ApplyGridOptionsUltra(c as MyUltraGrid, refresh, isDataBinding);
            }
        }

        /// <summary>
        /// On the UltraGrid, whole rows from DisplayLayout.Rows.All are added to the current
        /// selection, rather than cells.
        /// </summary>
        public static void SelectAll(Control c)
        {
            if (IsGrid(c))
            {
                if (IsDGV(c))
                    (c as DataGridView).SelectAll();
                else
                    (c as UltraGrid).Selected.Rows.AddRange((UltraGridRow[])(c as UltraGrid).DisplayLayout.Rows.All);
            }
        }

        /// <summary>
        /// Returns null for controls that are not grids. Otherwise it returns the DataSource as
        /// assigned, which may be a DataTable, a DataSet or any other object.
        /// </summary>
        public static object GetDatasource(Control c)
        {
            if (IsGrid(c))
            {
                if (IsDGV(c))
                    return (c as DataGridView).DataSource;
                else
                    return (c as UltraGrid).DataSource;
            }
            return null;
        }

        /// <summary>
        /// Mutates a DataTable before binding it, so the caller's own table ends up with renamed
        /// columns and with string columns in place of array columns. For a DataGridView only the
        /// array conversion runs. For the UltraGrid, clashing column names are made unique first.
        /// Other source types are bound unchanged.
        /// </summary>
        public static void SetDatasource(Control c, object ds)
        {
            if (IsGrid(c))
            {
                if (IsDGV(c))
                {
                    if (ds is DataTable)
                        ProcessArrayColumns(ds as DataTable);
                    (c as DataGridView).DataSource = ds;
                }
                else
                {
                    if (ds is DataTable)
                    {
                        DataTable dt = ds as DataTable;
                        // Column 0 keeps its name. For each later column, the loop appends _1, _2
                        // and so on for as long as BaseDataProvider.ColumnExistsInTable reports
                        // the candidate as present. For example, a second Name column becomes
                        // Name_2 when both Name and Name_1 are reported.
                        for (int i = 1; i < dt.Columns.Count; i++)
                        {
                            DataColumn dc = dt.Columns[i];
                            string name = dc.ColumnName;
                            string newName = name;
                            int index = 1;
                            while (BaseDataProvider.ColumnExistsInTable(dt, newName, true, 0, i))
                            {
                                newName = String.Format("{0}_{1}", name, index++);
                            }
                            // A name is assigned only when a suffix was added, so columns that
                            // were already unique are left untouched.
                            if (String.Compare(newName, name, true) != 0)
                            {
                                dc.ColumnName = newName;
                            }
                        }
                        ProcessArrayColumns(dt);
                    }

                    (c as UltraGrid).DataSource = ds;
                }
            }
        }

        /// <summary>
        /// Replaces each column of byte, short, int, long, float, double or string arrays with a
        /// string column that has the same name, caption and position. The new column is filled
        /// with a text rendering of each row's array. Other column types, including arrays of other
        /// element types, are left alone.
        /// </summary>
        private static void ProcessArrayColumns(DataTable table)
        {
            Dictionary<DataColumn, DataColumn> _colmap = new Dictionary<DataColumn, DataColumn>();
            //convert array columns into strings when datatables are assigned to the grids

            //we create corresponding strings columns and populate them with string representation of original data
            for (int i = 0; i < table.Columns.Count; i++)
            {
                DataColumn col = table.Columns[i];
                if (col.DataType == typeof(byte[]) ||
                    col.DataType == typeof(short[]) ||
                    col.DataType == typeof(int[]) ||
                    col.DataType == typeof(long[]) ||
                    col.DataType == typeof(float[]) ||
                    col.DataType == typeof(double[]) ||
                    col.DataType == typeof(string[]))
                {
                    DataColumn newCol = new DataColumn(col.ColumnName, typeof(string));
                    //we should copy the caption, becauase it is used in grids and we want to preserve it
                    newCol.Caption = col.Caption;
                    _colmap[col] = newCol;
                    //we will remove the original columns below, but now we give it a temporary name instead
                    col.ColumnName = Guid.NewGuid().ToString();
                    // New columns are appended, so the loop reaches them too, but as string
                    // columns they never match the array test.
                    table.Columns.Add(newCol);
                }
            }
            //process the collected columns
            if (_colmap.Count > 0)
            {
                foreach (DataRow row in table.Rows)
                {
                    foreach (DataColumn c in _colmap.Keys)
                    {
                        // A DBNull array leaves the new cell at its default DBNull.
                        if (row[c] != System.DBNull.Value)
                        {
                            DataColumn newColumn = _colmap[c];
                            if (c.DataType == typeof(string[]))
                            {
                                // String arrays are joined with the configured
                                // GridStringArrayDelimiter inside braces. With a comma-space
                                // delimiter, the array a, b becomes {a, b}.
                                row[newColumn] = "{" + String.Join(BaseConfig.Cfg.GridStringArrayDelimiter, (string[])row[c]) + "}";
                            }
                            else if (c.DataType == typeof(short[]) ||
                                     c.DataType == typeof(long[]) ||
                                     c.DataType == typeof(float[]) ||
                                     c.DataType == typeof(double[]) ||
                                     c.DataType == typeof(byte[]) ||
                                     c.DataType == typeof(int[]))
                            {
                                List<string> strings = new List<String>();
                                // With QAByteArrayAsHexString set, byte arrays become unbraced
                                // two-digit uppercase hex, so bytes 10 and 255 give 0AFF. Other
                                // numeric arrays, and byte arrays without the setting, become
                                // braced comma-space lists such as {1, 2, 3}.
                                if (BaseConfig.Cfg.QAByteArrayAsHexString && c.DataType == typeof(byte[]))
                                {
                                    foreach (byte b in (byte[])row[c])
                                    {
                                        strings.Add(b.ToString("X2"));
                                    }
                                    row[newColumn] = String.Join(string.Empty, strings.ToArray());
                                }
                                else
                                {
                                    foreach (object o in (Array)row[c])
                                    {
                                        // ToString uses the current culture, so float and double
                                        // elements follow the local decimal separator.
                                        strings.Add(o.ToString());
                                    }
                                    row[newColumn] = "{" + String.Join(", ", strings.ToArray()) + "}";
                                }
                            }
                        }
                    }
                }
                // SetOrdinal moves the string column to the array column's index, which pushes the
                // array column one place right before it is removed. For example, with A, B
                // (int[]), C, the append gives A, GUID, C, B. Moving B to index 1 gives A, B,
                // GUID, C, and removing GUID leaves A, B, C.
                foreach (DataColumn c in _colmap.Keys)
                {
                    DataColumn newColumn = _colmap[c];
                    newColumn.SetOrdinal(c.Ordinal);
                    //remove the array column and move the string column into its place
                    table.Columns.Remove(c);
                }
            }
        }

        /// <summary>
        /// Returns 0 for any control that is not a grid.
        /// </summary>
        public static int GetRowCount(Control c)
        {
            if (IsGrid(c))
            {
                if (IsDGV(c))
                    return (c as DataGridView).RowCount;
                else
                    return (c as UltraGrid).Rows.Count;
            }
            return 0;
        }

        /// <summary>
        /// Switches ClipboardCopyMode only while the data object is built. The previous mode is
        /// restored in finally, even if GetClipboardContent throws, so a copy or drag does not
        /// change the grid's configured mode.
        /// </summary>
        private static DataObject GetGridClipboardDataObjectDGV(DataGridView grid, bool withHeaders)
        {
            DataObject result = null;
            if (grid != null)
            {
                var cm = grid.ClipboardCopyMode;
                try
                {
                    grid.ClipboardCopyMode = withHeaders ? DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText : DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
                    result = grid.GetClipboardContent();
                }
                finally
                {
                    grid.ClipboardCopyMode = cm;
                }
            }
            return result;
        }

        /// <summary>
        /// Builds tab-separated text from Selected.Cells. With headers, the first line lists each
        /// selected column's caption once, in order of first appearance. A new line starts whenever
        /// a cell's row index differs from the previous cell's. For example, cells (row 0, A=1),
        /// (row 0, B=2) and (row 1, A=3) give 1, tab, 2, a line break, then 3. Null cells add an
        /// empty field but keep their tab. Empty text gives a null result.
        /// </summary>
        private static DataObject GetGridClipboardDataObjectUltra(UltraGrid grid, bool withHeaders) //until we can make DataGridViewClipboardCopyMode work for the UltraGrid
        {
            DataObject result = null;
            if (grid != null)
            {
                System.Text.StringBuilder cellValue = new System.Text.StringBuilder();
                if (withHeaders)
                {
                    List<int> columnIndices = new List<int>();
                    foreach (UltraGridCell cell in grid.Selected.Cells)
                    {
                        if (!columnIndices.Contains(cell.Column.Index))
                        {
                            columnIndices.Add(cell.Column.Index);
                            if (cellValue.Length > 0)
                                cellValue.Append("\t");
                            cellValue.Append(cell.Column.Header.Caption);
                        }
                    }
                    cellValue.AppendLine();
                }
                var cells = grid.Selected.Cells;
                int row = -1;
                int i;
                {
                    bool first = true;
                    foreach (UltraGridCell cell in cells)
                    {
                        i = cell.Row.Index;
                        if (row > -1 && row != i)
                        {
                            cellValue.AppendLine();
                            first = true;
                        }
                        row = i;
                        if (!first) cellValue.Append("\t");
                        first = false;
                        // Cell.Text is used rather than Value, so the copied text follows the
                        // column format.
                        if (!Convert.IsDBNull(cell.Value) && cell.Value != null)
                            cellValue.Append(cell.Text);
                    }

                    if (cellValue.Length > 0)
                    {
                        result = new DataObject(cellValue.ToString());
                    }
                }
            }
            return result;
        }

        private static DataObject GetGridClipboardDataObject(Control c, bool withHeaders)
        {
            if (IsGrid(c))
            {
                if (IsDGV(c))
                    return GetGridClipboardDataObjectDGV(c as DataGridView, withHeaders);
                else
                    return GetGridClipboardDataObjectUltra(c as UltraGrid, withHeaders);
            }
            return null;
        }

        /// <summary>
        /// Clipboard errors are logged and shown to the owner instead of thrown. The clipboard call
        /// can fail while another process holds the clipboard.
        /// </summary>
        private static void CopyGridDataDGV(Form owner, DataGridView grid, bool withHeaders)
        {
            if (grid != null)
            {
                try
                {
                    DataObject dataObject = GetGridClipboardDataObjectDGV(grid, withHeaders);
                    if (dataObject != null)
                    {
                        Clipboard.SetDataObject(dataObject);
                    }
                }
                catch (Exception ex)
                {
                    Nordemex.MPP.Common.Utilities.Log.error(ex);
                    MessageBox.Show(owner, ex.Message, "Error accessing clipboard", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Unlike the DGV path, the UltraGrid copies through its own Copy action.
        /// AllowMultiCellOperations is switched to include headers or not for that one action. It
        /// is restored in finally, after the catch has reported any error.
        /// </summary>
        private static void CopyGridDataUltra(Form owner, UltraGrid grid, bool withHeaders) //until we can make DataGridViewClipboardCopyMode work for the UltraGrid
        {
            if (grid != null)
            {
                var cm = grid.DisplayLayout.Override.AllowMultiCellOperations;
                try
                {
                    grid.DisplayLayout.Override.AllowMultiCellOperations = withHeaders ?  AllowMultiCellOperation.CopyWithHeaders : AllowMultiCellOperation.Copy;
                    grid.PerformAction(UltraGridAction.Copy);
                }
                catch (Exception ex)
                {
                    Nordemex.MPP.Common.Utilities.Log.error(ex);
                    MessageBox.Show(owner, ex.Message, "Error accessing clipboard", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    grid.DisplayLayout.Override.AllowMultiCellOperations = cm;
                }
            }
        }

        public static void CopyGridData(Form owner, Control c, bool withHeaders)
        {
            if (IsGrid(c))
            {
                if (IsDGV(c))
                    CopyGridDataDGV(owner, c as DataGridView, withHeaders);
                else
                    CopyGridDataUltra(owner, c as UltraGrid, withHeaders);
            }
        }

        /// <summary>
        /// This overload is for callers that do not need the data-bar columns.
        /// </summary>
        private static DataTable GetTableForExportDGV(DataGridView grid)
        {
            List<DataColumn> barColumns = null;
            return GetTableForExportDGV(grid, out barColumns);
        }

        /// <summary>
        /// Finds the DataTable behind the grid: the DataSource itself, a DataSet table named by
        /// DataMember, or the same through a BindingSource over a DataSet. The bound table is
        /// returned as is when it belongs to no DataSet, has no image columns and every grid column
        /// is visible. Otherwise a copy is made, stripped of relations and primary key, and when
        /// needed of image and hidden columns. barColumns receives the table columns found at the
        /// MyGrid.DataBarColumns indices.
        /// </summary>
        private static DataTable GetTableForExportDGV(DataGridView grid, out List<DataColumn> barColumns)
        {
            DataTable ds = grid.DataSource as DataTable;
            if (ds == null)
            {//try a DataSet
                DataSet dset = null;
                string datamember = string.Empty;
                if (grid.DataSource is DataSet)
                {
                    dset = grid.DataSource as DataSet;
                    datamember = grid.DataMember;
                }
                else if (grid.DataSource is BindingSource && (grid.DataSource as BindingSource).DataSource is DataSet)
                {
                    dset = (grid.DataSource as BindingSource).DataSource as DataSet;
                    datamember = (grid.DataSource as BindingSource).DataMember;
                }
                if (dset != null && !string.IsNullOrEmpty(datamember))
                {
                    ds = dset.Tables[datamember];
                }
            }
            barColumns = new List<DataColumn>();
            bool specialCase = false;
            List<string> visibleColumns = new List<string>();
            List<string> visibleLowerColumns = new List<string>();
            Dictionary<string, string> columnsMap = new Dictionary<string, string>();
            // String columns on the bound table itself get MaxLength -1, meaning no limit. Image
            // columns set specialCase because they are always removed from exports.
            foreach (DataColumn col in ds.Columns)
            {
                if (col.DataType == typeof(Bitmap) ||
                    col.DataType == typeof(System.Drawing.Image))
                    specialCase = true;
                if (col.DataType == typeof(string))//to render full content
                    col.MaxLength = -1;
            }
            bool mixedCase = false;
            // A column counts as visible through its DataPropertyName. The row-number column from
            // CreateDGV has an empty name and is counted too.
            foreach (DataGridViewColumn column in grid.Columns)
                if (column.Visible && column.DataPropertyName != null)
                {
                    visibleColumns.Add(column.DataPropertyName);

                    if (SqlUtils.IsMixedCase(column.DataPropertyName))
                        mixedCase = true;
                }
            // SqlUtils.IsMixedCase decides whether any visible name mixes upper and lower case.
            // When one does, lower-case lookups let table columns whose names differ only by case
            // still match, and columnsMap gives back the grid's spelling.
            if (mixedCase)
            {
                visibleColumns.ForEach(c => visibleLowerColumns.Add(c.ToLower()));

                visibleColumns.ForEach(c => columnsMap[c.ToLower()] = c);
            }
            // A copy is needed in two cases. If the table belongs to a DataSet, it must be copied
            // because a DataTable can belong to only one DataSet and the exporters add it to a new
            // one. If columns must be dropped, the copy keeps the bound table's columns intact.
            if (ds.DataSet != null || specialCase || visibleColumns.Count != grid.Columns.Count)
            {
                foreach (DataRow row in ds.Rows)
                {
                    // Row errors are cleared on the bound table itself before Copy, so the copy
                    // starts without them.
                    if (row.HasErrors)
                    {
                        row.ClearErrors();
                    }
                }
                // From here on ds is the copy, and the bound table keeps its columns, names and
                // relations.
                ds = ds.Copy();                
                if (grid is MyGrid)
                    GetBarColumns(barColumns, ds, (grid as MyGrid).DataBarColumns);
                ds.ChildRelations.Clear();
                ds.ParentRelations.Clear();
                ds.PrimaryKey = null;

                if (specialCase || visibleColumns.Count != grid.Columns.Count)
                {
                    // Columns are removed from the end backwards, so each removal leaves the
                    // indices still to be visited unchanged.
                    for (int i = ds.Columns.Count - 1; i >=0; i--)
                    {
                        DataColumn col = ds.Columns[i];
                        bool isImageColumn = (col.DataType == typeof(Bitmap) ||
                                              col.DataType == typeof(System.Drawing.Image));
                        bool notVisibleColumn = (visibleColumns.IndexOf(col.ColumnName) < 0);
                        if (notVisibleColumn)
                        {
                            // A case-insensitive match keeps the column and renames it in the copy
                            // to the grid's spelling. For example, a table column CUSTNAME is kept
                            // as CustName when the grid binds CustName.
                            if (mixedCase)
                            {
                                notVisibleColumn = (visibleLowerColumns.IndexOf(col.ColumnName.ToLower()) < 0);
                                if (!notVisibleColumn && columnsMap.ContainsKey(col.ColumnName.ToLower()))
                                    col.ColumnName = columnsMap[col.ColumnName.ToLower()];
                            }

                        }
                        if (isImageColumn || notVisibleColumn)
                        {
                            // If a removal throws, it is logged and that column stays in the
                            // export.
                            try
                            {
                                ds.Columns.Remove(col);
                            }
                            catch (Exception ex)
                            {
                                Log.error(ex);
                            }
                        }
                    }
                }
            }
            else if (grid is MyGrid)
            {
                // No copy is made on this path, so the bar columns refer to the bound table's own
                // columns.
                GetBarColumns(barColumns, ds, (grid as MyGrid).DataBarColumns);
            }
            return ds;
        }

        private static DataTable GetTableForExportUltra(UltraGrid grid)
        {
            List<DataColumn> barColumns = null;
            return GetTableForExportUltra(grid, out barColumns);
        }

        /// <summary>
        /// Follows the same rules as GetTableForExportDGV, with two differences. The DataSource
        /// must itself be a DataTable, and visibility comes from band 0 columns that are
        /// IsVisibleInLayout, keyed by their property descriptor name. There is no case-insensitive
        /// name matching.
        /// </summary>
        private static DataTable GetTableForExportUltra(UltraGrid grid, out List<DataColumn> barColumns)
        {
            DataTable ds = grid.DataSource as DataTable;
            bool specialCase = false;
            List<string> visibleColumns = new List<string>();
            barColumns = new List<DataColumn>();
            //here we assume that the bands structure tracks the datatable strictly in terms of column names,
            //meaning that all columns present in the datatable are created and binded to the bands of the grid.
            //if the condition is not respected then we need additional check from the grid to collect the visible columns
            foreach (DataColumn col in ds.Columns)
            {
                if (col.DataType == typeof(Bitmap) ||
                    col.DataType == typeof(System.Drawing.Image))
                    specialCase = true;
                if (col.DataType == typeof(string))//to render full content
                    col.MaxLength = -1;
            }
            //we loop through the bands columns to determine which columns are still present and visible
            //in the grid
            {
                foreach (UltraGridColumn column in grid.DisplayLayout.Bands[0].Columns)
                {
                    if (column.IsVisibleInLayout && column.PropertyDescriptor.Name != null)
                    {
                        visibleColumns.Add(column.PropertyDescriptor.Name);
                    }
                }
                if (ds.DataSet != null || specialCase || visibleColumns.Count != grid.DisplayLayout.Bands[0].Columns.Count)
                {
                    foreach (DataRow row in ds.Rows)
                    {
                        if (row.HasErrors)
                        {
                            row.ClearErrors();
                        }
                    }
                    ds = ds.Copy();
                    if (grid is MyUltraGrid)
                        GetBarColumns(barColumns, ds, (grid as MyUltraGrid).DataBarColumns);
                    ds.ChildRelations.Clear();
                    ds.ParentRelations.Clear();
                    ds.PrimaryKey = null;

                    //if the columns are a subset of original we just remove the unwanted columns from our copy
                    if (specialCase || visibleColumns.Count != grid.DisplayLayout.Bands[0].Columns.Count)
                    {
                        for (int i = ds.Columns.Count - 1; i >=0; i--)
                        {
                            DataColumn col = ds.Columns[i];
                            bool isImageColumn = (col.DataType == typeof(Bitmap) ||
                                                  col.DataType == typeof(System.Drawing.Image));
                            bool notVisibleColumn = (visibleColumns.IndexOf(col.ColumnName) < 0);
                            if (isImageColumn || notVisibleColumn)
                            {
                                try
                                {
                                    ds.Columns.Remove(col);
                                }
                                catch (Exception ex)
                                {
                                    Log.error(ex);
                                }
                            }
                        }
                    }
                }
                else if (grid is MyUltraGrid)
                {
                    GetBarColumns(barColumns, ds, (grid as MyUltraGrid).DataBarColumns);
                }
                return ds;
            }
        }

        /// <summary>
        /// Collects the columns of the given table at the given indices. When a copy is made, this
        /// runs before any column removal, so the indices refer to the full copy.
        /// </summary>
        private static void GetBarColumns(List<DataColumn> barColumns, DataTable table, List<int> barIndexes)
        {
            if (barIndexes != null && barIndexes.Count > 0)
            {
                foreach (int i in barIndexes)
                {
                    barColumns.Add(table.Columns[i]);
                }
            }
        }

        /// <summary>
        /// Wraps the export table in a temporary DataSet and writes it with ExcelExport, using the
        /// R1C1, auto-filter and freeze settings from BaseConfig.Cfg. exportFinished separates a
        /// failed export, which is reported, from a failure while opening the finished file, which
        /// is only logged. The finally clears the temporary DataSet, so a bound table returned
        /// without copying is detached again.
        /// </summary>
        private static void ExportToExcelDGV(DataGridView grid, string fileName, Form owner)
        {
            DataSet dataSet = new DataSet();
            bool exportFinished = false;
            try
            {
                DataTable ds = GetTableForExportDGV(grid);
                dataSet.Tables.Add(ds);
                
                ExcelExport exportToExcel = new ExcelExport(BaseConfig.Cfg.QAExcelUseR1C1, BaseConfig.Cfg.QAExcelAutoFilter, BaseConfig.Cfg.QAExcelFreezeRows, BaseConfig.Cfg.QAExcelFreezeCols);
                exportToExcel.Export(fileName, dataSet);
                exportFinished = true;
                if (MessageBox.Show(owner, "The data export finished successfully. Would you like to open the file now?", "Export Complete", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Process.Start can return null when no new process is started for the file.
                    // Close only releases the handle and leaves the opened application running.
                    Process pr = Process.Start(fileName);
                    if (pr != null)
                        pr.Close();
                }
            }
            catch (Exception ex)
            {
                Nordemex.MPP.Common.Utilities.Log.error(ex);
                if (!exportFinished)
                    MessageBox.Show(owner, String.Format("Error creating a MS Excel XML file.\r\nThe error message: {0}", ex.Message), "Data Export Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                dataSet.Tables.Clear();
            }
        }

        /// <summary>
        /// Follows the same flow as ExportToExcelDGV, using the table from GetTableForExportUltra.
        /// </summary>
        private static void ExportToExcelUltra(UltraGrid grid, string fileName, Form owner)
        {
            DataSet dataSet = new DataSet();
            bool exportFinished = false;
            try
            {
                DataTable ds = GetTableForExportUltra(grid);
                dataSet.Tables.Add(ds);
                
                ExcelExport exportToExcel = new ExcelExport(BaseConfig.Cfg.QAExcelUseR1C1, BaseConfig.Cfg.QAExcelAutoFilter, BaseConfig.Cfg.QAExcelFreezeRows, BaseConfig.Cfg.QAExcelFreezeCols);
                exportToExcel.Export(fileName, dataSet);
                exportFinished = true;
                if (MessageBox.Show(owner, "The data export finished successfully. Would you like to open the file now?", "Export Complete", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    Process pr = Process.Start(fileName);
                    if (pr != null)
                        pr.Close();
                }
            }
            catch (Exception ex)
            {
                Nordemex.MPP.Common.Utilities.Log.error(ex);
                if (!exportFinished)
                    MessageBox.Show(owner, String.Format("Error creating a MS Excel XML file.\r\nThe error message: {0}", ex.Message), "Data Export Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                dataSet.Tables.Clear();
            }
        }

        /// <summary>
        /// Hands the export table to ExcelHandler.OpenInExcel in a one-element array, together with
        /// a callback that adds an ExcelDataBarInfo for each data-bar column. onFinished is passed
        /// on unchanged. Any exception is logged and shown, not rethrown.
        /// </summary>
        private static void OpenInExcelDGV(DataGridView grid, Form owner, EventHandler onFinished)
        {
            DataTable ds = null;
            try
            {
                List<DataColumn> barColumns = null;
                ds = GetTableForExportDGV(grid,out barColumns);
                ExcelHandler.OpenInExcel(new DataTable[] { ds }, (sender, e) =>
                    {
                        if (barColumns != null && barColumns.Count > 0)
                        {
                            foreach (DataColumn col in barColumns)
                                e.DataBarColumns.Add(new ExcelDataBarInfo(col));
                        }
                    }, onFinished);
            }
            catch (Exception ex)
            {
                Nordemex.MPP.Common.Utilities.Log.error(ex);
                MessageBox.Show(owner, ex.Message, "Excel Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Works the same as OpenInExcelDGV, with the table from GetTableForExportUltra.
        /// </summary>
        private static void OpenInExcelUltra(UltraGrid grid, Form owner, EventHandler onFinished)
        {
            DataTable ds = null;
            try
            {
                List<DataColumn> barColumns = null;
                ds = GetTableForExportUltra(grid, out barColumns);
                ExcelHandler.OpenInExcel(new DataTable[] { ds }, (sender, e) =>
                   {
                       if (barColumns != null && barColumns.Count > 0)
                       {
                           foreach (DataColumn col in barColumns)
                               e.DataBarColumns.Add(new ExcelDataBarInfo(col));
                       }
                   }, onFinished);
            }
            catch (Exception ex)
            {
                Nordemex.MPP.Common.Utilities.Log.error(ex);
                MessageBox.Show(owner, ex.Message, "Excel Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Follows the Excel export flow, but CSVHelper renders the DataSet as text with the
        /// configured field and line separators. File.CreateText writes that text as UTF-8 and
        /// replaces any existing file.
        /// </summary>
        private static void ExportToCsvDGV(DataGridView grid, string fileName, Form owner)
        {
            DataSet dataSet = new DataSet();
            bool exportFinished = false;
            try
            {
                DataTable ds = GetTableForExportDGV(grid);
                dataSet.Tables.Add(ds);
                
                var csv = new CSVHelper(BaseConfig.Cfg.QACsvFieldSeparator, BaseConfig.Cfg.QACsvLineSeparator);
                using (StreamWriter writer = File.CreateText(fileName))
                {
                    writer.Write(csv.GetCSV(dataSet, false, true));
                }
                exportFinished = true;
                if (MessageBox.Show(owner, "The data export finished successfully. Would you like to open the file now?", "Export Complete", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    Process pr = Process.Start(fileName);
                    if (pr != null)
                        pr.Close();
                }
            }
            catch (Exception ex)
            {
                Nordemex.MPP.Common.Utilities.Log.error(ex);
                if (!exportFinished)
                    MessageBox.Show(owner, String.Format("Error creating a CSV file.\r\nThe error message: {0}", ex.Message), "Data Export Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                dataSet.Tables.Clear();
            }
        }

        /// <summary>
        /// Follows the same CSV flow as ExportToCsvDGV, using the table from
        /// GetTableForExportUltra.
        /// </summary>
        private static void ExportToCsvUltra(UltraGrid grid, string fileName, Form owner)
        {
            DataSet dataSet = new DataSet();
            bool exportFinished = false;
            try
            {
                DataTable ds = GetTableForExportUltra(grid);
                dataSet.Tables.Add(ds);
                
                var csv = new CSVHelper(BaseConfig.Cfg.QACsvFieldSeparator, BaseConfig.Cfg.QACsvLineSeparator);
                using (StreamWriter writer = File.CreateText(fileName))
                {
                    writer.Write(csv.GetCSV(dataSet, false, true));
                }
                exportFinished = true;
                if (MessageBox.Show(owner, "The data export finished successfully. Would you like to open the file now?", "Export Complete", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    Process pr = Process.Start(fileName);
                    if (pr != null)
                        pr.Close();
                }
            }
            catch (Exception ex)
            {
                Nordemex.MPP.Common.Utilities.Log.error(ex);
                if (!exportFinished)
                    MessageBox.Show(owner, String.Format("Error creating a CSV file.\r\nThe error message: {0}", ex.Message), "Data Export Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                dataSet.Tables.Clear();
            }
        }

        /// <summary>
        /// Records the GridExportExcel feature through UsageReporting before exporting. Nothing is
        /// recorded or exported for controls that are not grids.
        /// </summary>
        public static void ExportToExcel(Control c, string fileName, Form owner)
        {
            if (IsGrid(c))
            {
                Nordemex.MPP.Common.Licensing.UsageReporting.RecordFeature("Grid", "GridExportExcel");
                if (IsDGV(c))
                    ExportToExcelDGV(c as DataGridView, fileName, owner);
                else
                    ExportToExcelUltra(c as UltraGrid, fileName, owner);
            }
        }

        /// <summary>
        /// Shows the shared Excel save dialog, owned by the main form and seeded with fileName when
        /// it is non-empty. On OK, the chosen path is passed back through fileName and the grid is
        /// exported; on cancel fileName stays as it was. For controls that are not grids, the
        /// dialog is prepared but not shown.
        /// </summary>
        public static void ExportToExcelPrompt(Control c, ref string fileName)
        {
            if (dlgExportExcel == null)
            {
                dlgExportExcel = new SaveFileDialog();
                dlgExportExcel.DefaultExt = "xls";
                dlgExportExcel.FileName = "Noname";
                dlgExportExcel.Filter = "MS Excel Files|*.xls|All Files|*.*";
                dlgExportExcel.Title = "Export to MS Excel XML format";
            }
            if (!String.IsNullOrEmpty(fileName))
            {
                // An exception from setting FileName is ignored, and the dialog keeps its previous
                // name.
                try
                {
                    dlgExportExcel.FileName = fileName;
                }
                catch
                { }
            }
            if (IsGrid(c))
            {
                if (dlgExportExcel.ShowDialog(BaseConfig.Cfg?.MainForm) == DialogResult.OK)
                {
                    fileName = dlgExportExcel.FileName;
                    ExportToExcel(c, dlgExportExcel.FileName, BaseConfig.Cfg?.MainForm);
                }
            }
        }

        /// <summary>
        /// Delegates to the grid's own ExportToExcel. A DataGridView that is not a MyGrid is
        /// ignored.
        /// </summary>
        public static void ExportToExcelPrompt(Control c)
        {
            if (IsGrid(c))
            {
                if (IsDGV(c))
                {
                    if(c is MyGrid)
                    {
                        (c as MyGrid).ExportToExcel();
                    }
                }
                else
                    (c as MyUltraGrid).ExportToExcel();
            }
        }

        /// <summary>
        /// This is the CSV counterpart of the Excel prompt, with its own shared dialog and the same
        /// handling of fileName.
        /// </summary>
        public static void ExportToCSVPrompt(Control c, ref string fileName)
        {
            if (dlgExportCSV == null)
            {
                dlgExportCSV = new SaveFileDialog();
                dlgExportCSV.DefaultExt = "csv";
                dlgExportCSV.FileName = "Noname";
                dlgExportCSV.Filter = "Comma Separated Value Files|*.csv|All Files|*.*";
                dlgExportCSV.Title = "Export to CSV format";
            }
            if (!String.IsNullOrEmpty(fileName))
            {
                try
                {
                    dlgExportCSV.FileName = fileName;
                }
                catch
                { }
            }
            if (IsGrid(c))
            {
                if (dlgExportCSV.ShowDialog(BaseConfig.Cfg?.MainForm) == DialogResult.OK)
                {
                    fileName = dlgExportCSV.FileName;
                    ExportToCsv(c, dlgExportCSV.FileName, BaseConfig.Cfg?.MainForm);
                }
            }
        }

        /// <summary>
        /// Delegates to the grid's own ExportToCSV. A DataGridView that is not a MyGrid is ignored.
        /// </summary>
        public static void ExportToCSVPrompt(Control c)
        {
            if (IsGrid(c))
            {
                if (IsDGV(c))
                {
                    if(c is MyGrid)
                    {
                        (c as MyGrid).ExportToCSV();
                    }
                }
                else
                    (c as MyUltraGrid).ExportToCSV();
            }
        }

        /// <summary>
        /// Records GridOpenInExcel and opens the grid data in Excel. onFinished is passed on to
        /// ExcelHandler.OpenInExcel.
        /// </summary>
        public static void OpenInExcel(Control c, Form owner, EventHandler onFinished = null)
        {
            if (IsGrid(c))
            {
                Nordemex.MPP.Common.Licensing.UsageReporting.RecordFeature("Grid", "GridOpenInExcel");
                if (IsDGV(c))
                    OpenInExcelDGV(c as DataGridView, owner, onFinished);
                else
                    OpenInExcelUltra(c as UltraGrid, owner, onFinished);
            }
        }

        /// <summary>
        /// Records GridExportCSV and writes the CSV file. Controls that are not grids are ignored.
        /// </summary>
        public static void ExportToCsv(Control c, string fileName, Form owner)
        {
            if (IsGrid(c))
            {
                Nordemex.MPP.Common.Licensing.UsageReporting.RecordFeature("Grid", "GridExportCSV");
                if (IsDGV(c))
                    ExportToCsvDGV(c as DataGridView, fileName, owner);
                else
                    ExportToCsvUltra(c as UltraGrid, fileName, owner);
            }
        }

        /// <summary>
        /// For controls that are not grids, returns DragDropEffects.None without starting a drag.
        /// </summary>
        public static System.Windows.Forms.DragDropEffects DoDragDrop(Control c, object data, System.Windows.Forms.DragDropEffects allowedEffects)
        {
            if (IsGrid(c))
            {
                if (IsDGV(c))
                    return (c as DataGridView).DoDragDrop(data, allowedEffects);
                else
                    return (c as UltraGrid).DoDragDrop(data, allowedEffects);
            }
            return DragDropEffects.None;
        }

        /// <summary>
        /// A press on a cell drags the current selection in clipboard form, with headers according
        /// to QACopyWithHeaders. A press on a column header drags only the header text, and only
        /// when the press lies more than 5 pixels inside both header edges. For a header from x 100
        /// to 180, a press at 103 gives null and a press at 140 gives the text.
        /// </summary>
        private static DataObject GetGridContentToDragDGV(DataGridView grid, MouseEventArgs e)
        {
            DataObject result = null;
            DataGridView.HitTestInfo hit = grid.HitTest(e.X, e.Y);
            if (hit.Type == DataGridViewHitTestType.Cell || hit.Type == DataGridViewHitTestType.ColumnHeader)
            {
                if (hit.Type == DataGridViewHitTestType.Cell)
                {
                    result = GetGridClipboardDataObjectDGV(grid, BaseConfig.Cfg.QACopyWithHeaders); 
                }
                else
                {
                    // For a header hit RowIndex is -1, which GetCellDisplayRectangle treats as the
                    // column header cell.
                    Rectangle rect = grid.GetCellDisplayRectangle(hit.ColumnIndex, hit.RowIndex, false);
                    if ((rect.Right > e.X + 5) && (rect.Left < e.X - 5))
                    {
                        DataGridViewColumn c = grid.Columns[hit.ColumnIndex];
                        if(c!=null && !String.IsNullOrEmpty(c.HeaderText))
                            result = new DataObject(DataFormats.UnicodeText, c.HeaderText);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Walks up the parent chain from the element under the mouse, so a press on text inside a
        /// cell still finds the cell. Returns null once the top is passed.
        /// </summary>
        private static CellUIElement GetCellElement(UIElement element)
        {
            for (UIElement test = element; test != null; test = test.Parent)
            {
                if (test is CellUIElement)
                    return test as CellUIElement;
            }
            return null;
        }

        private static bool IsCellElement(UIElement element)
        {
            return (GetCellElement(element) != null);
        }

        /// <summary>
        /// Uses the same upward walk as GetCellElement, looking for the enclosing header element.
        /// </summary>
        private static HeaderUIElement GetHeaderElement(UIElement element)
        {
            for (UIElement test = element; test != null; test = test.Parent)
            {
                if (test is HeaderUIElement)
                    return test as HeaderUIElement;
            }
            return null;
        }

        private static bool IsHeaderElement(UIElement element)
        {
            return (GetHeaderElement(element) !=null);
        }

        /// <summary>
        /// Returns true when the element or any of its parents is a
        /// RowColRegionIntersectionUIElement.
        /// </summary>
        private static bool IsSizingElement(UIElement element)
        {
            for (UIElement test = element; test != null; test = test.Parent)
            {
                if (test is RowColRegionIntersectionUIElement)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Header elements are checked first, so a header press never counts as a cell. A cell
        /// press drags the selection as tab-separated text from GetGridClipboardDataObjectUltra. A
        /// header press drags the caption, but only while the group-by box is hidden.
        /// </summary>
        private static DataObject GetGridContentToDragUltra(UltraGrid grid, MouseEventArgs e)
        {
            DataObject result = null;
            UIElement element = grid.DisplayLayout.UIElement.ElementFromPoint(new Point(e.X, e.Y));
            bool headerSite = IsHeaderElement(element);
            bool cellSite = !headerSite && IsCellElement(element);
            if (headerSite || cellSite)
            {
                if (cellSite)
                {
                    result = GetGridClipboardDataObjectUltra(grid, BaseConfig.Cfg.QACopyWithHeaders);
                }
                else
                {
                    if (grid.DisplayLayout.GroupByBox.Hidden)
                    {
                        string s = (GetHeaderElement(element).Header as HeaderBase).Caption;
                        if (!String.IsNullOrEmpty(s))
                            result = new DataObject(s);
                    }
                }
            }
            return result;
        }

        public static DataObject GetGridContentToDrag(Control c, MouseEventArgs e)
        {
            if (IsGrid(c))
            {
                if (IsDGV(c))
                    return GetGridContentToDragDGV(c as DataGridView, e);
                else
                    return GetGridContentToDragUltra(c as UltraGrid, e);
            }
            return null;
        }

        /// <summary>
        /// These values are tags on the default menu items, so FindItemByKind and EnableMenuItem
        /// can find the items without relying on names or text.
        /// </summary>
        internal enum StandardMenuItemKind { Copy, CopyWithHeaders, ExportExcel, OpenExcel, ExportCSV }

        /// <summary>
        /// Produces text from a double-click. For a data cell (row index 0 or more) with
        /// QAInsertGridCell set, it returns the cell value. For the header row with
        /// QAInsertGridColumnName set, it returns a quoted identifier built from the header text.
        /// Empty values give an empty string.
        /// </summary>
        private static string GetGridDoubleClickTextDGV(DataGridView grid, MyGridCellDoubleClickEventArgs e, bool isLowerCaseServer, bool isCaseSensitiveServer)
        {
            string result = String.Empty;
            if (e.RowIndex > -1)
            {
                if (BaseConfig.Cfg.QAInsertGridCell && e.ColumnIndex > -1)
                {
                    DataGridViewCell cell = grid[e.ColumnIndex, e.RowIndex];
                    // StringUtils.Coalesce turns the value into text, and an empty result yields
                    // nothing. DateTime values become quoted yyyy-MM-dd HH:mm:ss text. Strings
                    // pass through SqlUtils.DoubleStringQuotes and are wrapped in single quotes.
                    // Other types keep their plain ToString, so 42 stays 42.
                    string s = Nordemex.MPP.Common.StringUtils.Coalesce(cell.Value, String.Empty).ToString();
                    if (s.Length > 0)
                    {
                        if (cell.ValueType == typeof(DateTime))
                        {
                            s = String.Format("'{0}'", ((System.DateTime)(cell.Value)).ToString("yyyy-MM-dd HH:mm:ss"));
                        }
                        else if (cell.ValueType == typeof(string))
                        {
                            s = String.Format("'{0}'", SqlUtils.DoubleStringQuotes(s));
                        }
                        result = s;
                    }
                }
            }
            else
            {
                if (BaseConfig.Cfg.QAInsertGridColumnName)
                {
                    // This uses the current mouse position rather than the click args, with the
                    // same 5-pixel edge rule as header drags.
                    var p = grid.PointToClient(Control.MousePosition);
                    Rectangle rect = grid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
                    if ((rect.Right > p.X + 5) && (rect.Left < p.X - 5))
                    {
                        DataGridViewColumn col = grid.Columns[e.ColumnIndex];
                        // Non-identifier characters are removed from the header text first, and an
                        // empty result inserts nothing. The rest goes through GetQuotedIdentifier
                        // with the server case flags and then FormatColumnForSQLEditor.
                        string s = SqlUtils.RemoveNonIdentifierChars(col.HeaderText);
                        if (!String.IsNullOrEmpty(s))
                        {
                            result = FormattingUtils.FormatColumnForSQLEditor(SqlUtils.GetQuotedIdentifier(s, false, isLowerCaseServer, isCaseSensitiveServer));
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Differs from the DGV version in three ways. The cell text comes from the first selected
        /// cell rather than the clicked indices. Types are tested on the value itself. A header
        /// name is produced only when the pointer is over the header's TextUIElement.
        /// </summary>
        private static string GetGridDoubleClickTextUltra(UltraGrid grid, MyGridCellDoubleClickEventArgs e, bool isLowerCaseServer, bool isCaseSensitiveServer)
        {
            string result = String.Empty;
            if (e.RowIndex > -1)
            {
                if (BaseConfig.Cfg.QAInsertGridCell && grid.Selected.Cells != null && grid.Selected.Cells.Count > 0)
                {
                    UltraGridCell cell = grid.Selected.Cells[0];
                    string s = Nordemex.MPP.Common.StringUtils.Coalesce(cell.Value, String.Empty).ToString();
                    if (s.Length > 0)
                    {
                        if (cell.Value is DateTime)
                        {
                            s = String.Format("'{0}'", ((System.DateTime)(cell.Value)).ToString("yyyy-MM-dd HH:mm:ss"));
                        }
                        else if (cell.Value is string)
                        {
                            s = String.Format("'{0}'", SqlUtils.DoubleStringQuotes(s));
                        }
                        result = s;
                    }
                }
            }
            else
            {
                if (BaseConfig.Cfg.QAInsertGridColumnName)
                {
                    var p = ((System.Windows.Forms.Control)grid).PointToClient(System.Windows.Forms.Cursor.Position);
                    UIElement ele = grid.DisplayLayout.UIElement.ElementFromPoint(p);
                    bool notTextUiElement = !(ele is TextUIElement);
                    if(!notTextUiElement && BaseConfig.Cfg.QAInsertGridColumnName && grid.DisplayLayout.Bands.Count > 0)
                    {
                        // The caption is read from band 0 at the clicked column index.
                        string s = (grid.DisplayLayout.Bands[0].Columns[e.ColumnIndex].Header as HeaderBase).Caption;
                        if (!String.IsNullOrEmpty(s))
                        {
                            result = FormattingUtils.FormatColumnForSQLEditor(SqlUtils.GetQuotedIdentifier(SqlUtils.RemoveNonIdentifierChars(s), false, isLowerCaseServer, isCaseSensitiveServer));
                        }
                    }
                }
            }
            return result;
        }

        public static string GetGridDoubleClickText(Control c, MyGridCellDoubleClickEventArgs e, bool isLowerCaseServer, bool isCaseSensitiveServer)
        {
            if (IsGrid(c))
            {
                if (IsDGV(c))
                    return GetGridDoubleClickTextDGV(c as DataGridView, e, isLowerCaseServer, isCaseSensitiveServer);
                else
                    return GetGridDoubleClickTextUltra(c as UltraGrid, e, isLowerCaseServer, isCaseSensitiveServer);
            }
            return string.Empty;
        }

        /// <summary>
        /// Count is always the selected cell count, and the per-value work runs only when some
        /// aggregate was requested. The Average and CountDistinct lists are built only when their
        /// flags are set. Their results are stored only when the list ends up non-empty; otherwise
        /// they keep their GridAggregates defaults.
        /// </summary>
        private static void GetSelectedAggregatesDGV(MyGrid grid, GridAggregates aggs)
        {
            aggs.Count = grid.SelectedCells.Count;
            if (aggs.AggsToCompute != GridAggregates.GridAggregate.None)
            {
                List<double> avg = null;
                if ((aggs.AggsToCompute & GridAggregates.GridAggregate.Average) != 0)
                    avg = new List<double>();
                List<object> cntDistinct = null;
                if ((aggs.AggsToCompute & GridAggregates.GridAggregate.CountDistinct) != 0)
                    cntDistinct = new List<object>();
                for (int i=0;i<aggs.Count;i++)
                {
                    object value = grid.SelectedCells[i].Value;
                    AggregateProcessValue(aggs, avg, cntDistinct, value);
                }
                if (avg != null && avg.Count > 0)
                {
                    aggs.Average = avg.Average();
                }
                if (cntDistinct != null && cntDistinct.Count > 0)
                {
                    aggs.CountDistinct = cntDistinct.Count;
                }
            }
        }
        
        /// <summary>
        /// Works the same as GetSelectedAggregatesDGV over the UltraGrid's selected cells.
        /// </summary>
        private static void GetSelectedAggregatesUltra(UltraGrid grid, GridAggregates aggs)
        {
            aggs.Count = grid.Selected.Cells.Count;
            if (aggs.AggsToCompute != GridAggregates.GridAggregate.None)
            {
                List<double> avg = null;
                if ((aggs.AggsToCompute & GridAggregates.GridAggregate.Average) != 0)
                    avg = new List<double>();
                List<object> cntDistinct = null;
                if ((aggs.AggsToCompute & GridAggregates.GridAggregate.CountDistinct) != 0)
                    cntDistinct = new List<object>();
                for (int i = 0; i < aggs.Count; i++)
                {
                    object value = grid.Selected.Cells[i].Value;
                    AggregateProcessValue(aggs, avg, cntDistinct, value);
                }
                if (avg != null && avg.Count > 0)
                {
                    aggs.Average = avg.Average();
                }
                if (cntDistinct != null && cntDistinct.Count > 0)
                {
                    aggs.CountDistinct = cntDistinct.Count;
                }
            }
        }

        /// <summary>
        /// Updates aggs for one cell value. Every value, null and DBNull included, takes part in
        /// the distinct count. Only the listed numeric types add to NumericCount, Sum, Min, Max and
        /// the average list. DateTime values update DateCount, MinDate and MaxDate. For example,
        /// with all aggregates over 5, 5, x, null, 2.5: NumericCount 3, Sum 12.5, average about
        /// 4.17, CountDistinct 4.
        /// </summary>
        private static void AggregateProcessValue(GridAggregates aggs, List<double> avg, List<object> cntDistinct, object value)
        {
            bool isDBNull = (value == null || Convert.IsDBNull(value));
            bool isNumeric = (!isDBNull && (
                             (value is System.Int32) ||
                             (value is System.Byte) ||
                             (value is System.SByte) ||
                             (value is System.Int16) ||
                             (value is System.UInt16) ||
                             (value is System.UInt32) ||
                             (value is System.Int64) ||
                             (value is System.UInt64) ||
                             (value is System.Double) ||
                             (value is System.Single) ||
                             (value is Decimal)
                             ));
            // Strings, booleans, chars and other types fall into neither branch and only affect
            // CountDistinct.
            bool isDate = (!isNumeric && value is DateTime);

            if (cntDistinct != null)
            {
                // IndexOf compares boxed values with Equals, so int 5 and long 5 count as two
                // distinct values.
                if (cntDistinct.IndexOf(value) < 0)
                    cntDistinct.Add(value);
            }

            if (isNumeric)
            {
                // Min and Max are compared against whatever starting values GridAggregates holds,
                // and the same applies to MinDate and MaxDate below.
                double val = Convert.ToDouble(value);
                aggs.NumericCount++;
                if (avg != null)
                    avg.Add(val);
                if ((aggs.AggsToCompute & GridAggregates.GridAggregate.Min) != 0)
                {
                    if (val < aggs.Min)
                        aggs.Min = val;
                }
                if ((aggs.AggsToCompute & GridAggregates.GridAggregate.Max) != 0)
                {
                    if (val > aggs.Max)
                        aggs.Max = val;
                }
                if ((aggs.AggsToCompute & GridAggregates.GridAggregate.Sum) != 0)
                {
                    aggs.Sum += val;
                }
            }
            else if (isDate)
            {
                try
                {
                    DateTime val = (DateTime)value;
                    aggs.DateCount++;
                    if ((aggs.AggsToCompute & GridAggregates.GridAggregate.Min) != 0)
                    {
                        if (val < aggs.MinDate)
                            aggs.MinDate = val;
                    }
                    if ((aggs.AggsToCompute & GridAggregates.GridAggregate.Max) != 0)
                    {
                        if (val > aggs.MaxDate)
                            aggs.MaxDate = val;
                    }
                }
                catch
                { }
            }
        }

        /// <summary>
        /// Returns null for controls that are not grids. A DataGridView that is not a MyGrid gets
        /// an object with nothing computed.
        /// </summary>
        public static GridAggregates GetSelectedAggregates(Control c, GridAggregates.GridAggregate aggsToCompute)
        {
            GridAggregates result = null;
            if (IsGrid(c))
            {
                result = new GridAggregates(aggsToCompute);
                if (IsDGV(c))
                {
                    if (c is MyGrid)
                    {
                        GetSelectedAggregatesDGV(c as MyGrid, result);
                    }
                }
                else
                    GetSelectedAggregatesUltra(c as UltraGrid, result);
            }
            return result;
        }

        /// <summary>
        /// Holds the result of GetHitTestInfo. ColumnIndex is the index used to look up Column in
        /// the DataTable source. IsHeader and IsCell say which part of the grid was under the
        /// mouse.
        /// </summary>
        public class GridHitTestInfo
        {
            public IMyGrid Grid { get; private set; }
            public bool IsHeader { get; private set; }
            public bool IsCell { get; private set; }
            public int ColumnIndex { get; private set; }
            public DataColumn Column { get; private set; }

            public GridHitTestInfo(IMyGrid grid, bool isHeader, bool isCell, int columnIndex, DataColumn column)
            {
                Grid = grid;
                IsHeader = isHeader;
                IsCell = isCell;
                ColumnIndex = columnIndex;
                Column = column;
            }
        }

        /// <summary>
        /// Uses the current mouse position. Returns null unless the pointer is over a column whose
        /// index maps to a column of a DataTable source.
        /// </summary>
        public static GridUtils.GridHitTestInfo GetHitTestInfo(Control c)
        {
            GridUtils.GridHitTestInfo result = null;
            if (IsDGV(c))
            {
                if (c is MyGrid)
                {
                    MyGrid grid = c as MyGrid;
                    var p = grid.PointToClient(Control.MousePosition);
                    var htest = grid.HitTest(p.X, p.Y);
                    if (htest != null && htest.ColumnIndex > -1 && grid.DataSource != null && grid.DataSource is DataTable)
                    {
                        DataTable dt = grid.DataSource as DataTable;
                        if (htest.ColumnIndex - (grid.HasRowNumbers ? 1 : 0) < dt.Columns.Count)
                        {
                            // The hit column index is checked against the table after the row
                            // number column is subtracted.
                            int columnIndex = htest.ColumnIndex - (grid.HasRowNumbers ? 1 : 0);
                            // With row numbers shown, hit column 3 maps to table column 2. A hit
                            // on the row-number column 0 maps to -1 and gives no result.
                            if (columnIndex > -1)
                            {
                                DataColumn dc = dt.Columns[columnIndex];
                                result = new GridUtils.GridHitTestInfo(grid, htest.Type == DataGridViewHitTestType.ColumnHeader, htest.Type == DataGridViewHitTestType.Cell, columnIndex, dc);
                            }
                        }
                    }
                }
            }
            else
            {
                // Any control that is not a DGV is treated as an UltraGrid here. The grid in the
                // result is null if it is not a MyUltraGrid.
                UltraGrid grid = c as UltraGrid;
                var p = grid.PointToClient(Control.MousePosition);
                UIElement element = grid.DisplayLayout.UIElement.ElementFromPoint(p);
                if (element != null)
                {
                    CellUIElement cell = GetCellElement(element);
                    HeaderUIElement header = GetHeaderElement(element);
                    bool cellSite = (cell != null);
                    // A header counts only when the element under the pointer is itself a
                    // TextUIElement, while a cell counts from any element inside it.
                    bool headerSite = (header != null) && element is TextUIElement;
                    if (cellSite || headerSite)
                    {
                        int columnIndex = -1;
                        if (cellSite)
                        {
                            columnIndex = cell.Column.Index;
                        }
                        else
                        {
                            columnIndex = header.Header.Column.Index;
                        }
                        if (columnIndex > -1 && (grid.DataSource != null && grid.DataSource is DataTable))
                        {
                            DataTable dt = grid.DataSource as DataTable;
                            if (columnIndex < dt.Columns.Count)
                            {
                                DataColumn dc = dt.Columns[columnIndex];
                                result = new GridUtils.GridHitTestInfo(grid as MyUltraGrid, headerSite, cellSite, columnIndex, dc);
                            }
                        }
                    }
                }
            }
            return result;
        }

        public class MyGridColumnMenuOpeningEventArgs : System.ComponentModel.CancelEventArgs
        {
            public GridHitTestInfo HitTest { get; private set; }

            /// <summary>
            /// Cancel starts false. The constructor is internal, so only this assembly creates
            /// these args.
            /// </summary>
            internal MyGridColumnMenuOpeningEventArgs(GridHitTestInfo ht)
                : base(false)
            {
                HitTest = ht;
            }
        }

        public delegate void MyGridColumnMenuOpening(object sender, MyGridColumnMenuOpeningEventArgs e);

        /// <summary>
        /// Scrolls the UltraGrid horizontally to the first band 0 column whose caption starts with
        /// name, ignoring case under the current culture. If none starts with it, it scrolls to the
        /// first caption that contains it. For example, with captions Id, AccountCustomer and
        /// CustName, cust goes to CustName and tomer goes to AccountCustomer. Does nothing for
        /// DataGridView grids or when no caption matches.
        /// </summary>
        public static void GotoColumn(Control c, string name)
        {
            if (IsDGV(c))
                return;
            UltraGrid grid = c as UltraGrid;
            bool found = false;
            {
                foreach (UltraGridColumn column in grid.DisplayLayout.Bands[0].Columns)
                {
                    if (column.Header.Caption.StartsWith(name, StringComparison.CurrentCultureIgnoreCase))
                    {
                        grid.ActiveColScrollRegion.ScrollHeaderIntoView(column.Header, false);
                        found = true;
                        break;
                    }
                }
            }
            if (!found)
            {
                string n = name.ToLower();
                {
                    foreach (UltraGridColumn column in grid.DisplayLayout.Bands[0].Columns)
                    {
                        if (column.Header.Caption.ToLower().Contains(n))
                        {
                            grid.ActiveColScrollRegion.ScrollHeaderIntoView(column.Header, false);
                            found = true;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Searches top-level items and one level of drop-down items for a Tag equal to kind. An
        /// item with a non-empty drop-down is searched only through its children and is never
        /// matched itself. Deeper levels are not searched. Returns null when the menu is null or no
        /// item matches.
        /// </summary>
        internal static ToolStripItem FindItemByKind(ContextMenuStrip menu, StandardMenuItemKind kind)
        {
            if (menu != null)
            {
                foreach (ToolStripItem item in menu.Items)
                {
                    if (item is ToolStripDropDownItem && (item as ToolStripDropDownItem).DropDownItems.Count > 0)
                    {
                        foreach (ToolStripItem subitem in (item as ToolStripDropDownItem).DropDownItems)
                        {
                            if (subitem.Tag != null && subitem.Tag is StandardMenuItemKind && (StandardMenuItemKind)subitem.Tag == kind)
                                return subitem;
                        }
                        continue;
                    }
                    if (item.Tag != null && item.Tag is StandardMenuItemKind && (StandardMenuItemKind)item.Tag == kind)
                        return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Kinds with no matching item are ignored, such as Copy when CreateDefaultContextMenu got
        /// no copy handler.
        /// </summary>
        internal static void EnableMenuItem(ContextMenuStrip menu, StandardMenuItemKind kind, bool enable)
        {
            ToolStripItem item = FindItemByKind(menu, kind);
            if (item != null)
                item.Enabled = enable;
        }

        /// <summary>
        /// Builds only the items whose handlers are non-null: Copy without Headers, Copy with
        /// Headers, and an Export submenu holding the Excel export, Open in Excel and CSV entries.
        /// The Export parent appears only when at least one of its three handlers is given. It
        /// carries no Tag, so FindItemByKind never returns it.
        /// </summary>
        public static ContextMenuStrip CreateDefaultContextMenu(System.ComponentModel.CancelEventHandler opening, EventHandler copyClicked, EventHandler copyWithHeadersClicked, EventHandler exportExcelClicked, EventHandler openExcelClicked, EventHandler exportCSVClicked)
        {
            ContextMenuStrip result = new ContextMenuStrip();
            result.Name = "pmnuGrid";
            result.Size = new System.Drawing.Size(193, 92);
            if (opening != null)
            {
                result.Opening += new System.ComponentModel.CancelEventHandler(opening);
            }
            if (copyClicked != null)
            {
                ToolStripMenuItem mnuGridCopy = new ToolStripMenuItem();
                mnuGridCopy.Tag = StandardMenuItemKind.Copy;
                mnuGridCopy.Image = Resources.Copy;
                mnuGridCopy.ImageScaling = ToolStripItemImageScaling.None;
                mnuGridCopy.ImageTransparentColor = System.Drawing.Color.Fuchsia;
                mnuGridCopy.Name = "pmnuGridCopy";
                mnuGridCopy.Size = new System.Drawing.Size(192, 22);
                mnuGridCopy.Text = "&Copy without Headers";
                mnuGridCopy.Click += new EventHandler(copyClicked);
                result.Items.Add(mnuGridCopy);
            }
            if (copyWithHeadersClicked != null)
            {
                ToolStripMenuItem mnuGridCopyWithHeaders = new ToolStripMenuItem();
                mnuGridCopyWithHeaders.Tag = StandardMenuItemKind.CopyWithHeaders;
                mnuGridCopyWithHeaders.Image = Resources.Copy;
                mnuGridCopyWithHeaders.ImageScaling = ToolStripItemImageScaling.None;
                mnuGridCopyWithHeaders.ImageTransparentColor = System.Drawing.Color.Fuchsia;
                mnuGridCopyWithHeaders.Name = "pmnuGridWithHeaders";
                mnuGridCopyWithHeaders.Size = new System.Drawing.Size(192, 22);
                mnuGridCopyWithHeaders.Text = "Copy with &Headers";
                mnuGridCopyWithHeaders.Click += new EventHandler(copyWithHeadersClicked);
                result.Items.Add(mnuGridCopyWithHeaders);
            }
            if (exportExcelClicked != null || openExcelClicked !=null || exportCSVClicked != null)
            {
                ToolStripMenuItem mnuGridExport = new ToolStripMenuItem();
                mnuGridExport.Name = "pmnuGridExport";
                mnuGridExport.Size = new System.Drawing.Size(192, 22);
                mnuGridExport.Text = "&Export";
                result.Items.Add(mnuGridExport);
                if (exportExcelClicked != null)
                {
                    ToolStripMenuItem mnuGridExportExcel = new ToolStripMenuItem();
                    mnuGridExportExcel.Tag = StandardMenuItemKind.ExportExcel;
                    mnuGridExportExcel.Name = "pmnuGridExportExcel";
                    mnuGridExportExcel.Size = new System.Drawing.Size(214, 22);
                    mnuGridExportExcel.Text = "To &Excel-2003 XML Format";
                    mnuGridExportExcel.Click += new EventHandler(exportExcelClicked);
                    mnuGridExport.DropDownItems.Add(mnuGridExportExcel);
                }
                if (openExcelClicked != null)
                {
                    ToolStripMenuItem mnuGridOpenExcel = new ToolStripMenuItem();
                    mnuGridOpenExcel.Tag = StandardMenuItemKind.OpenExcel;
                    mnuGridOpenExcel.Name = "pmnuGridOpenInExcel";
                    mnuGridOpenExcel.Size = new System.Drawing.Size(214, 22);
                    mnuGridOpenExcel.Text = "Open in Excel";
                    mnuGridOpenExcel.Click += new EventHandler(openExcelClicked);
                    mnuGridExport.DropDownItems.Add(mnuGridOpenExcel);
                }
                if (exportCSVClicked != null)
                {
                    ToolStripMenuItem mnuGridExportCSV = new ToolStripMenuItem();
                    mnuGridExportCSV.Tag = StandardMenuItemKind.ExportCSV;
                    mnuGridExportCSV.Name = "pmnuGridExportCSV";
                    mnuGridExportCSV.Size = new System.Drawing.Size(214, 22);
                    mnuGridExportCSV.Text = "To &CSV";
                    mnuGridExportCSV.Click += new EventHandler(exportCSVClicked);
                    mnuGridExport.DropDownItems.Add(mnuGridExportCSV);
                }
            }
            return result;

        }
        #endregion
    }
}
