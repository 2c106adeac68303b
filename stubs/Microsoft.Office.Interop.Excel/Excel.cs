// Stand-in for Excel's automation library: plain classes, no Excel and no COM. It lets the calling code run and
// keeps the workbook it fills (sheets, cells, fonts, autofilter, frozen rows, data bars); every created workbook
// stays in Workbooks.Created so it can be read back. It is not a spreadsheet engine: no formulas, no layout.
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlDataBarFillType { xlDataBarFillSolid = 0, xlDataBarFillGradient = 1 }

    public enum XlAutoFilterOperator { xlAnd = 1, xlBottom10Items = 4, xlBottom10Percent = 6, xlOr = 2, xlTop10Items = 3, xlTop10Percent = 5 }

    public class Application
    {
        public Application() { Workbooks = new Workbooks(this); ActiveWindow = new Window(this); }
        public Workbooks Workbooks { get; private set; }
        public Window ActiveWindow { get; private set; }
        public Workbook ActiveWorkbook { get; internal set; }
        public Worksheet ActiveSheet { get { return ActiveWorkbook == null ? null : ActiveWorkbook.ActiveSheet; } }
        public bool ScreenUpdating { get; set; }
        public bool Visible { get; set; }
        public bool UserControl { get; set; }
        public bool HasQuit { get; private set; }

        public void Quit()
        {
            HasQuit = true;
            Visible = false;
        }
    }

    /// <summary>What the code creates with new; the instance is a plain object.</summary>
    public class ApplicationClass : Application { }

    public class Workbooks
    {
        /// <summary>Every workbook created by any Application in this process, oldest first.</summary>
        public static readonly List<Workbook> Created = new List<Workbook>();
        private readonly Application app;
        private readonly List<Workbook> books = new List<Workbook>();

        internal Workbooks(Application app) { this.app = app; }
        public int Count { get { return books.Count; } }
        public Workbook this[int index] { get { return books[index - 1]; } }

        /// <summary>A new workbook gets three sheets, as Excel's default setting gives.</summary>
        public Workbook Add(object template)
        {
            Workbook book = new Workbook(app);
            for (int i = 0; i < 3; i++)
                book.Worksheets.Add(null, book.Worksheets.Count == 0 ? null : book.Worksheets[book.Worksheets.Count], null, null);
            ((Worksheet)book.Worksheets[1]).Activate();
            books.Add(book);
            lock (Created)
                Created.Add(book);
            return book;
        }

        internal void Remove(Workbook book) { books.Remove(book); }
    }

    public class Workbook
    {
        internal int sheetCounter;
        internal Workbook(Application app) { Application = app; Worksheets = new Sheets(this); }
        public Application Application { get; private set; }
        public Sheets Worksheets { get; private set; }
        public Sheets Sheets { get { return Worksheets; } }
        public Worksheet ActiveSheet { get; internal set; }
        public bool IsClosed { get; private set; }

        public void Close(object saveChanges, object filename, object routeWorkbook)
        {
            IsClosed = true;
            Application.Workbooks.Remove(this);
            if (Application.ActiveWorkbook == this)
                Application.ActiveWorkbook = null;
        }
    }

    public class Sheets : IEnumerable<Worksheet>
    {
        private readonly Workbook book;
        internal readonly List<Worksheet> list = new List<Worksheet>();

        internal Sheets(Workbook book) { this.book = book; }
        public int Count { get { return list.Count; } }

        /// <summary>1-based position or sheet name.</summary>
        public object this[object index]
        {
            get { return index is string ? list.Find(s => s.Name == (string)index) : list[(int)index - 1]; }
        }

        /// <summary>With neither Before nor After the new sheet goes before the active one; it becomes active.</summary>
        public object Add(object before, object after, object count, object type)
        {
            Worksheet sheet = new Worksheet(book, "Sheet" + (++book.sheetCounter));
            int pos = after is Worksheet ? list.IndexOf((Worksheet)after) + 1
                : before is Worksheet ? list.IndexOf((Worksheet)before)
                : book.ActiveSheet == null ? list.Count : list.IndexOf(book.ActiveSheet);
            list.Insert(pos, sheet);
            sheet.Activate();
            return sheet;
        }

        public IEnumerator<Worksheet> GetEnumerator() { return list.GetEnumerator(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
    }

    public class Worksheet
    {
        internal readonly Dictionary<long, object> values = new Dictionary<long, object>();
        internal readonly Dictionary<string, Font> fonts = new Dictionary<string, Font>();

        internal Worksheet(Workbook book, string name)
        {
            Parent = book;
            Name = name;
            DataBars = new List<Databar>();
        }

        public Workbook Parent { get; private set; }
        public string Name { get; set; }
        public int Index { get { return Parent.Worksheets.list.IndexOf(this) + 1; } }
        public bool EnableAutoFilter { get; set; }
        public bool AutoFilterMode { get; internal set; }
        /// <summary>The window split and freeze set while this sheet was active.</summary>
        public int SplitRow { get; internal set; }
        public bool FreezePanes { get; internal set; }
        /// <summary>Data bar conditions of this sheet.</summary>
        public List<Databar> DataBars { get; private set; }

        public Range Cells { get { return new Range(this, Range.Kind.Cells, 0); } }
        public Range Columns { get { return new Range(this, Range.Kind.Columns, 0); } }
        public Range Rows { get { return new Range(this, Range.Kind.Rows, 0); } }

        public void Activate()
        {
            Parent.ActiveSheet = this;
            Parent.Application.ActiveWorkbook = Parent;
        }

        public void Delete()
        {
            Sheets sheets = Parent.Worksheets;
            int pos = sheets.list.IndexOf(this);
            sheets.list.Remove(this);
            if (Parent.ActiveSheet == this)
                Parent.ActiveSheet = sheets.Count == 0 ? null : sheets.list[System.Math.Min(pos, sheets.Count - 1)];
        }

        internal static long Key(int row, int column) { return ((long)row << 32) | (uint)column; }
    }

    /// <summary>
    /// A sheet's whole grid (Cells), its column or row collection, one column, one row or one cell.
    /// Indexing a collection gives a member; assigning through the Cells indexer sets a cell's value.
    /// </summary>
    public class Range
    {
        public enum Kind { Cells, Columns, Rows, Column, Row, Cell }

        private readonly Worksheet sheet;
        private readonly Kind kind;
        private readonly int row, column;

        internal Range(Worksheet sheet, Kind kind, int row, int column = 0)
        {
            this.sheet = sheet;
            this.kind = kind;
            this.row = row;
            this.column = column;
        }

        public Worksheet Worksheet { get { return sheet; } }
        public Kind RangeKind { get { return kind; } }
        /// <summary>1-based row of a row or cell, column of a column or cell; 0 where not fixed.</summary>
        public int Row { get { return row; } }
        public int Column { get { return column; } }

        public object this[object rowIndex, object columnIndex]
        {
            get
            {
                switch (kind)
                {
                    case Kind.Columns: return new Range(sheet, Kind.Column, 0, (int)rowIndex);
                    case Kind.Rows: return new Range(sheet, Kind.Row, (int)rowIndex);
                    default: return new Range(sheet, Kind.Cell, (int)rowIndex, (int)columnIndex);
                }
            }
            set { ((Range)this[rowIndex, columnIndex]).Value2 = value; }
        }

        /// <summary>A cell's value (null when never set).</summary>
        public object Value2
        {
            get
            {
                object v;
                return kind == Kind.Cell && sheet.values.TryGetValue(Worksheet.Key(row, column), out v) ? v : null;
            }
            set
            {
                if (kind != Kind.Cell)
                    throw new System.NotSupportedException("The stand-in sets values one cell at a time.");
                sheet.values[Worksheet.Key(row, column)] = value;
            }
        }

        public object Value { get { return Value2; } set { Value2 = value; } }

        private string Address { get { return kind + ":" + row + ":" + column; } }

        public Font Font
        {
            get
            {
                Font f;
                if (!sheet.fonts.TryGetValue(Address, out f))
                    sheet.fonts[Address] = f = new Font();
                return f;
            }
        }

        public FormatConditions FormatConditions { get { return new FormatConditions(this); } }

        /// <summary>Column widths are layout, which the stand-in doesn't keep.</summary>
        public object AutoFit() { return true; }

        /// <summary>Turns on the sheet's filter drop-downs; the stand-in keeps no criteria.</summary>
        public object AutoFilter(object field, object criteria1, XlAutoFilterOperator op, object criteria2, object visibleDropDown)
        {
            sheet.AutoFilterMode = true;
            return true;
        }

        internal bool SameAs(Range other) { return other.sheet == sheet && other.Address == Address; }
    }

    public class Font
    {
        public bool Bold { get; set; }
        public bool Italic { get; set; }
    }

    /// <summary>The conditional formats of one range (only data bars are kept).</summary>
    public class FormatConditions
    {
        private readonly Range range;
        internal FormatConditions(Range range) { this.range = range; }

        public int Count { get { return range.Worksheet.DataBars.FindAll(d => d.AppliesTo.SameAs(range)).Count; } }

        public void Delete() { range.Worksheet.DataBars.RemoveAll(d => d.AppliesTo.SameAs(range)); }

        public object AddDatabar()
        {
            Databar bar = new Databar(range);
            range.Worksheet.DataBars.Add(bar);
            return bar;
        }
    }

    public class Databar
    {
        internal Databar(Range range) { AppliesTo = range; BarColor = new FormatColor(); }
        public Range AppliesTo { get; private set; }
        public XlDataBarFillType BarFillType { get; set; }
        public FormatColor BarColor { get; private set; }
    }

    public class FormatColor
    {
        /// <summary>0x00BBGGRR.</summary>
        public int Color { get; set; }
    }

    /// <summary>The application's window: split and freeze apply to the active sheet.</summary>
    public class Window
    {
        private readonly Application app;
        internal Window(Application app) { this.app = app; }

        public int SplitRow
        {
            get { return app.ActiveSheet == null ? 0 : app.ActiveSheet.SplitRow; }
            set { app.ActiveSheet.SplitRow = value; }
        }

        public bool FreezePanes
        {
            get { return app.ActiveSheet != null && app.ActiveSheet.FreezePanes; }
            set { app.ActiveSheet.FreezePanes = value; }
        }
    }
}
