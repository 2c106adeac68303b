/*
 * Exports DataSets with ExcelExport to a temporary file and inspects the SpreadsheetML in it
 * through XPath. One test checks cell text and types, how null is written, one worksheet per table
 * named Sheet1, Sheet2, and the AutoFilter range. The other compares two constructor settings by
 * the freeze panes, panes, R1C1 mode and AutoFilter they produce.
 */
using System;
using System.Data;
using System.IO;
using System.Xml;
using Nordemex.MPP.Common;
using Xunit;

namespace Nordemex.MPP.Tests.Common
{
    public class ExcelExportTests
    {
        /// <summary>
        /// The file is deleted in finally even when Export or Load throws. The namespace manager
        /// maps ss and x so the XPath queries can use those prefixes.
        /// </summary>
        private static XmlDocument Export(ExcelExport export, DataSet ds, out XmlNamespaceManager ns)
        {
            var file = Path.GetTempFileName();
            try
            {
                export.Export(file, ds);
                var doc = new XmlDocument();
                doc.Load(file);
                ns = new XmlNamespaceManager(doc.NameTable);
                ns.AddNamespace("ss", "urn:schemas-microsoft-com:office:spreadsheet");
                ns.AddNamespace("x", "urn:schemas-microsoft-com:office:excel");
                return doc;
            }
            finally { File.Delete(file); }
        }

        [Fact]
        public void DataSetBecomesSpreadsheetXml()
        {
            var t = new DataTable("T");
            t.Columns.Add("Id", typeof(int));
            t.Columns.Add("Name", typeof(string));
            t.Columns.Add("Price", typeof(double));
            t.Columns.Add("At", typeof(DateTime));
            t.Rows.Add(7, "A & <B>", 1.5, new DateTime(2020, 1, 31, 13, 5, 9, 120));
            // Null, DBNull and DateTime.MinValue, which the asserts below expect as the string
            // NULL.
            t.Rows.Add(8, null, DBNull.Value, DateTime.MinValue);
            var ds = new DataSet();
            ds.Tables.Add(t);
            // A table with no columns still gets its own worksheet, Sheet2.
            ds.Tables.Add("Second");

            XmlNamespaceManager ns;
            var doc = Export(new ExcelExport(false, true, 0, 0), ds, out ns);
            var rows = doc.SelectNodes("/ss:Workbook/ss:Worksheet[@ss:Name='Sheet1']/ss:Table/ss:Row", ns);
            // Three rows: the header of column names, then one row per data row.
            Assert.Equal(3, rows.Count);
            Assert.Equal("IdNamePriceAt", rows[0].InnerText);
            var cells = rows[1].SelectNodes("ss:Cell/ss:Data", ns);
            // InnerText undoes the XML escaping of & and <, so the name reads back as given. The
            // date is written with three fractional digits.
            Assert.Equal(new[] { "7", "A & <B>", "1.5", "2020-01-31T13:05:09.120" },
                new[] { cells[0].InnerText, cells[1].InnerText, cells[2].InnerText, cells[3].InnerText });
            Assert.Equal("Number", cells[0].Attributes["ss:Type"].Value);
            Assert.Equal("DateTime", cells[3].Attributes["ss:Type"].Value);
            cells = rows[2].SelectNodes("ss:Cell/ss:Data", ns);
            for (int i = 1; i < 4; i++) // null and DateTime.MinValue cells
                Assert.Equal("String:NULL", cells[i].Attributes["ss:Type"].Value + ":" + cells[i].InnerText);
            Assert.NotNull(doc.SelectSingleNode("//ss:Worksheet[@ss:Name='Sheet2']", ns));
            // With these settings the filter spans row 1 from column 1 to column 4, the header
            // over the four columns.
            Assert.Equal("R1C1:R1C4", doc.SelectSingleNode("//x:AutoFilter", ns).Attributes["x:Range"].Value);
        }

        [Fact]
        public void FreezeAndReferenceOptionsShapeTheSheet()
        {
            var ds = new DataSet();
            ds.Tables.Add("T").Columns.Add("A");
            XmlNamespaceManager ns;
            // Compared with the (false, true, 0, 0) export, these settings give a split after 1
            // row and 2 columns, R1C1 references and no AutoFilter.
            var doc = Export(new ExcelExport(true, false, 1, 2), ds, out ns);
            var opts = doc.SelectSingleNode("//x:WorksheetOptions", ns);
            Assert.Equal("1", opts.SelectSingleNode("x:SplitHorizontal", ns).InnerText);
            Assert.Equal("2", opts.SelectSingleNode("x:LeftColumnRightPane", ns).InnerText);
            Assert.Equal("0", opts.SelectSingleNode("x:ActivePane", ns).InnerText);
            // Four panes with the split in place, against the single pane expected below when
            // nothing is frozen.
            Assert.Equal(4, opts.SelectNodes("x:Panes/x:Pane", ns).Count);
            Assert.NotNull(doc.SelectSingleNode("//x:RefModeR1C1", ns));
            Assert.Null(doc.SelectSingleNode("//x:AutoFilter", ns));

            doc = Export(new ExcelExport(false, false, 0, 0), ds, out ns);
            Assert.Null(doc.SelectSingleNode("//x:FreezePanes", ns));
            Assert.Equal(1, doc.SelectNodes("//x:Panes/x:Pane", ns).Count);
        }
    }
}
