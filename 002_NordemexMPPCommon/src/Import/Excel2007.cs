/*
 * Reads an .xlsx workbook through EPPlus for import. LoadFile opens the package, turns numbers in
 * date-formatted cells into DateTime values, and replaces any earlier package; every other member
 * reads that package. PageNames and GetPageRange report worksheets and their used bounds.
 * GetColumnsData infers a column name and SQL type for each column of a chosen block, and
 * GetPreviewData returns raw cell values. GetEnumerator hands rows to an ExcelEnumerable through
 * the GetRow callback. Several steps pick cells with worksheet.Select and then read SelectedRange,
 * so each pick replaces the sheet's previous selection; LoadFile must run first, and Dispose
 * releases the package.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using OfficeOpenXml;

namespace Nordemex.MPP.Common.Import
{
    public class Excel2007 : ImportHelperBase
    {
        /// <summary>
        /// Set by LoadFile and released by DisposePackage; null before loading and after disposal.
        /// </summary>
        protected ExcelPackage package;

        internal Excel2007()
        { }

        public override ImportCapabilities Capabilities
        {
            // Adds whole-file reading and multi-table support to whatever the base class reports.
            get { return base.Capabilities | ImportCapabilities.ReadWholeFile | ImportCapabilities.SupportMultiTable; }
        }

        internal override void LoadFile(string fileName)
        {
            FileInfo fi = new FileInfo(fileName);
            // The new package is opened and converted before the old one is touched, so if opening
            // fails, the previously loaded workbook stays in place.
            ExcelPackage ep = new ExcelPackage(fi);

            // EPPlus gives a date only for the built-in date formats; a number in a cell of another
            // date or time format (yyyy-mm-dd) is made the date it shows here, in memory only.
            foreach (ExcelWorksheet worksheet in ep.Workbook.Worksheets)
                foreach (ExcelRangeBase cell in worksheet.Cells)
                    if (cell.Value is double && IsDateFormat(cell.Style.Numberformat.Format))
                        cell.Value = DateTime.FromOADate((double)cell.Value);

            // The earlier package is disposed only after the new one is fully prepared, then the
            // field is switched to the new one.
            DisposePackage();

            package = ep;
        }

        /// <summary>
        /// A format shows a date or time when, its quoted text, [sections] and escaped, padding or
        /// fill characters left out, it has a day, month, year, hour, minute or second part.
        /// </summary>
        static bool IsDateFormat(string format)
        {
            // Example: "#,##0.00_);[Red](#,##0.00)" loses "_)" and "[Red]" and keeps no date
            // letter, so it is false; "yyyy-mm-dd" keeps y, m and d and is true.
            return Regex.Replace(format, "\"[^\"]*\"|\\[[^\\]]*\\]|[\\\\_*].", string.Empty).IndexOfAny("dmyhsDMYHS".ToCharArray()) > -1;
        }

        public override Dictionary<int, string> PageNames
        {
            get
            {
                // Keys are worksheet.Index values, the same key that GetPage and GetPageRange look
                // sheets up by.
                Dictionary<int, string> names = new Dictionary<int, string>();

                foreach (ExcelWorksheet worksheet in package.Workbook.Worksheets)
                {
                    try
                    {
                        Int32 minColumn = 0, minRow = 0, maxColumn = 0, maxRow = 0;

                        GetWorksheetRange(worksheet, out minRow, out minColumn, out maxRow, out maxColumn);
                        // A sheet is listed only when its bounds are non-empty; a sheet with no
                        // cells makes Min/Max in GetWorksheetRange throw
                        // InvalidOperationException, which is caught below.
                        if (maxRow >= minRow && maxColumn >= minColumn)
                            names[worksheet.Index] = worksheet.Name;
                    }
                    catch (InvalidOperationException)
                    {
                        //keep processing the sheets - some might be empty, but the others might be not
                        continue;
                    }
                }
                return names;
            }
        }

        ExcelWorksheet GetWorksheet(int index)
        {
            // Matches on the worksheet's Index property and returns null when no sheet has that
            // index.
            return package.Workbook.Worksheets.FirstOrDefault(w => w.Index == index);
        }

        public override object GetPage(int pageIndex)
        {
            return GetWorksheet(pageIndex);
        }

        public override void GetPageRange(int worksheetIndex, int startRow, out int minRow, out int minColumn, out int maxRow, out int maxColumn)
        {
            // Reports the same bounds that PageNames tests, for the sheet with this Index.
            ExcelWorksheet worksheet = GetWorksheet(worksheetIndex);

            GetWorksheetRange(worksheet, out minRow, out minColumn, out maxRow, out maxColumn);
        }

        /// <summary>
        /// Rows and the first column come from the extents of the cells EPPlus enumerates; the last
        /// column is then pulled left past columns whose cells show only empty text.
        /// </summary>
        static void GetWorksheetRange(ExcelWorksheet worksheet, out Int32 minRow, out Int32 minColumn, out Int32 maxRow, out Int32 maxColumn)
        {
            minColumn = worksheet.Cells.Min(c => c.Start.Column);
            minRow = worksheet.Cells.Min(c => c.Start.Row);
            maxColumn = worksheet.Cells.Max(c => c.Start.Column);
            maxRow = worksheet.Cells.Max(c => c.End.Row);

            // Scans whole columns between minRow and maxRow from right to left and stops at the
            // first one with a non-null value whose Text is non-empty. Example: cells in columns 2
            // to 6, where 5 and 6 hold only empty strings, give maxColumn 4. If no column
            // qualifies, maxColumn keeps its starting value.
            for (int i = maxColumn; i >= minColumn; i--)
            {
                ExcelAddress ea = new ExcelAddress(minRow, i, maxRow, i);
                // Selecting changes the sheet's selection in memory; SelectedRange on the next
                // line enumerates the cells of this address.
                worksheet.Select(ea);

                if (worksheet.SelectedRange.FirstOrDefault(c => c.Value != null && c.Text.Length > 0) != null)
                {
                    maxColumn = i;
                    break;
                }
            }
        }

        public override List<SchemaEntities.ColumnInfo> GetColumnsData(int worksheetIndex, DatabaseUtils.DataProviderType providerType, int startRow, int startColumn, int endRow, int endColumn, bool firstRowIsHeader, bool allVarchars)
        {
            ExcelWorksheet sheet = package.Workbook.Worksheets[worksheetIndex];
            List<SchemaEntities.ColumnInfo> columns = new List<SchemaEntities.ColumnInfo>();

            // First data row: startRow, or startRow + 1 when the first row is a header.
            int col = startRow + (firstRowIsHeader ? 1 : 0);
            for (int i = startColumn; i <= endColumn; i++)
            {
                string columnName = firstRowIsHeader ? StringUtils.Coalesce(sheet.Cells[startRow, i].Value, string.Empty).ToString().Trim() : string.Empty;
                // A blank or missing header falls back to the sheet column number, for example
                // Column_3.
                columnName = string.IsNullOrEmpty(columnName) ? string.Format("Column_{0}", i) : columnName;

                string uniqueName = columnName;
                int n = 1;
                // Names are compared case-insensitively against columns already added, and a clash
                // appends _1, _2 and so on to the base name until it is free. Headers Id, id and
                // ID become Id, id_1 and ID_2.
                while (columns.FirstOrDefault(c => string.Compare(c.Name, uniqueName, true) == 0) != null)
                {
                    uniqueName = string.Format("{0}_{1}", columnName, n);
                    n++;
                }

                // When the header is the only row (col beyond endRow), the range falls back to
                // endRow, so the header cell itself is sampled. Example: startRow = endRow = 5
                // with a header gives rows 5 to 5.
                ExcelAddress address = new ExcelAddress(col > endRow ? endRow : col, i, endRow, i);
                sheet.Select(address);

                var range = sheet.SelectedRange.FirstOrDefault(v => v.Value != null);
                object value = null;

                // The type is chosen from the first non-null cell in the range; with no such cell,
                // value stays null and the column becomes VARCHAR(1).
                if (range != null && range.Count() == 1)
                {
                    value = range.Value;
                }
                string dataType = "VARCHAR";
                int size = -1;
                // Set to true once a numeric or date type is settled. That skips the length sizing
                // below and leaves size at -1, so no length suffix is added.
                bool isvarchar = false;

                if (value != null)
                {
                    Type type = value.GetType();

                    if (!allVarchars)
                    {
                        if (DataTypesHelper.SysIsNumericType(type))
                        {
                            if (DataTypesHelper.SysIsIntegralType(type))
                            {
                                long lng = 0;
                                // Every non-null value must parse as long; one failure leaves the
                                // column as a sized VARCHAR.
                                var test = sheet.SelectedRange.FirstOrDefault(d => d.Value != null && !long.TryParse(d.Value.ToString(), out lng));

                                if (test == null)
                                {
                                    isvarchar = true;

                                    // The largest absolute value picks the integer width through
                                    // GetIntegralDataType; null cell values convert to 0.
                                    long maxValue = sheet.SelectedRange.Where(s => s != null).Select(s => Math.Abs(Convert.ToInt64(s.Value))).Max();

                                    dataType = GetIntegralDataType(maxValue, providerType);
                                }
                            }
                            else
                            {
                                double dbl = 0;
                                // Any value that fails to parse as double keeps the column
                                // VARCHAR.
                                var test = sheet.SelectedRange.FirstOrDefault(d => d.Value != null && !double.TryParse(d.Value.ToString(), out dbl));

                                if (test == null)
                                {
                                    isvarchar = true;
                                    // The widest integer part and the widest fraction are taken from
                                    // the values' invariant string form, each over all rows, and the
                                    // width counts the point. For 123.45: point at index 3, giving
                                    // NUMERIC(6,2).
                                    int integralSize = sheet.SelectedRange.Where(s => s != null).Select(s => IntegralDigits(s.Value)).Max();
                                    int fractionSize = sheet.SelectedRange.Where(s => s != null).Select(s => FractionDigits(s.Value)).Max();
                                    // IndexOf gives -1 for a value printed without a point, so
                                    // decimalSize stays at or below 0 only when no value has a
                                    // fraction. Values 12 and 40 give -1 and an integer type; 12
                                    // and 3.5 give 1 and NUMERIC.
                                    int decimalSize = sheet.SelectedRange.Where(s => s != null).Select(s => Convert.ToDouble(s.Value).ToString(CultureInfo.InvariantCulture).IndexOf('.')).Max();
                                    double dbl1 = sheet.SelectedRange.Where(s => s != null).Select(s => Math.Abs(Convert.ToDouble(s.Value))).Max();

                                    if (decimalSize <= 0)
                                    {
                                        dataType = GetIntegralDataType(dbl1, providerType);
                                    }
                                    else
                                    {
                                        dataType = string.Format("NUMERIC({0},{1})", integralSize + fractionSize + 1, fractionSize); //Got here the actual size as a function of integeral and decimals digits
                                    }
                                }
                            }
                        }
                        else if (type == typeof(DateTime))
                        {
                            DateTime dt = DateTime.MinValue;
                            // Each date must round-trip through its string form with
                            // DateTime.TryParse under the current culture.
                            var test = sheet.SelectedRange.FirstOrDefault(d => d.Value != null && !DateTime.TryParse(d.Value.ToString(), out dt));

                            if (test == null)
                            {
                                isvarchar = true;
                                // A colon in any cell's displayed text marks the column as holding
                                // times and gives the provider's timestamp type; otherwise the
                                // column is DATE.
                                test = sheet.SelectedRange.FirstOrDefault(d => d.Value != null && d.Text.IndexOf(':') > -1);

                                if (test == null)
                                {
                                    dataType = "DATE";
                                }
                                else
                                {
                                    dataType = GetTimestampDataType(providerType);
                                }
                            }
                        }
                    }
                    // Reached for text columns, with allVarchars, and when a typed check failed.
                    // Dates get a fixed 32 characters; other values get the longest ToString
                    // length in the range.
                    if (!isvarchar)
                    {
                        if (type == typeof(DateTime))
                        {
                            size = 32;
                        }
                        else
                        {
                            // A range holding only empty strings gives size 0, which skips the
                            // suffix below and leaves a bare VARCHAR.
                            size = sheet.SelectedRange.Where(s => s != null && s.Value != null).Select(s => s.Value.ToString().Length).Max();
                        }
                    }
                }
                else
                    size = 1;

                if (size > 0)
                {
                    dataType += string.Format("({0})", size);
                }

                // AttNumber records the sheet column number, not the position in the returned
                // list.
                columns.Add(new SchemaEntities.ColumnInfo()
                {
                    Name = uniqueName,
                    AttNumber = i,
                    Type = dataType,
                    IsNotNull = false
                });
            }

            return columns;
        }

        /// <summary>
        /// Returns raw cell values row by row over the inclusive block, with null for empty cells.
        /// </summary>
        public override List<List<object>> GetPreviewData(int worksheetIndex, int startRow, int startColumn, int endRow, int endColumn)
        {
            ExcelWorksheet sheet = package.Workbook.Worksheets[worksheetIndex];
            List<List<object>> result = new List<List<object>>();

            for (int i = startRow; i <= endRow; i++)
            {
                List<object> objects = new List<object>();

                for (int j = startColumn; j <= endColumn; j++)
                {
                    objects.Add(sheet.Cells[i, j].Value);
                }
                result.Add(objects);
            }

            return result;
        }

        public override IEnumerable<List<object>> GetEnumerator(int worksheetIndex, int startRow, int startColumn, int endRow, Stream documentStream, long streamSize)
        {
            ExcelWorksheet sheet = GetWorksheet(worksheetIndex);
            // Each row the enumerable asks for is filled by GetRow through the GetRow event.
            ExcelEnumerable enumer = new ExcelEnumerable(sheet, startRow, startColumn, endRow);
            enumer.GetRow += new GetRowFromExcelDelegate(GetRow);
            return enumer;
        }

        void GetRow(object sender, GetRowFromExcelEventArgs e)
        {
            e.Objects = new List<object>();
            ExcelWorksheet ws = e.Worksheet as ExcelWorksheet;
            // Rows run to the furthest used column of the whole sheet, recomputed on each call, so
            // they can be longer than the trimmed maxColumn from GetWorksheetRange.
            int maxColumn = ws.Cells.Max(c => c.Start.Column);

            for (int i = e.StartColumn; i <= maxColumn; i++)
            {
                e.Objects.Add(ws.Cells[e.RowIndex, i].Value);
            }
        }

        void DisposePackage()
        {
            if (package != null)
            {
                // The field is cleared before Dispose, so a repeated call does nothing and a
                // failure inside Dispose leaves no disposed package referenced.
                IDisposable disposable = package;
                package = null;
                disposable.Dispose();
            }
        }

        public override void Dispose()
        {
            // Releases the workbook before the base class does its own cleanup.
            DisposePackage();

            base.Dispose();
        }
    }
}
