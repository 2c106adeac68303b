/*
 * Exercises the import readers that ImportHelperBase.OpenDocument returns for CSV, fixed-width,
 * Excel and compressed files. Each reader must yield the same page range, inferred column types
 * and streamed rows for one three-column sample. Every test instance works in its own temporary
 * directory, which the constructor creates and Dispose deletes with all its contents. Excel files
 * are built with EPPlus, archives with FileArchiver or SharpZipLib's GZip stream. Other tests
 * cover choosing a file inside an archive, how numeric precision and scale are inferred (under a
 * comma-decimal culture too), and how the delimiter, types, nullability and duplicate names are
 * guessed.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using ICSharpCode.SharpZipLib.GZip;
using Nordemex.MPP.Common;
using Nordemex.MPP.Common.Import;
using OfficeOpenXml;
using Xunit;
using FileKind = Nordemex.MPP.Common.Import.ImportHelperBase.FileKind;

namespace Nordemex.MPP.Tests.Common
{
    public class ImportTests : IDisposable
    {
        /// <summary>
        /// Header plus two rows: ids fit SMALLINT, the longest name has 3 characters, and 22.25
        /// gives the price 2 digits after the point, matching the types ReadsTheSample expects.
        /// </summary>
        private const string Csv = "id,name,price\n1,Ann,1.5\n2,Bob,22.25\n";
        /// <summary>
        /// A GUID in the name keeps the directory of each test instance apart from every other.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "nmimp" + Guid.NewGuid().ToString("N"));

        public ImportTests() { Directory.CreateDirectory(dir); }
        public void Dispose() { Directory.Delete(dir, true); }

        private string Write(string name, string text)
        {
            var path = Path.Combine(dir, name);
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>What the import wizard does: page range, inferred columns, then the streamed rows.</summary>
        private static void ReadsTheSample(ImportHelperBase doc, string price = "price")
        {
            // The first page is used; for a header and two rows of three values the range must run
            // from row 1, column 1 to row 3, column 3.
            int page = doc.PageNames.Keys.First(), minRow, minCol, maxRow, maxCol;
            doc.GetPageRange(page, 1, out minRow, out minCol, out maxRow, out maxCol);
            Assert.Equal(new[] { 1, 1, 3, 3 }, new[] { minRow, minCol, maxRow, maxCol });
            // Types are inferred for PostgreSQL over the whole range, with column names taken from
            // row 1.
            var cols = doc.GetColumnsData(page, DatabaseUtils.DataProviderType.PostgreSQLNative, 1, 1, maxRow, maxCol, true, false);
            Assert.Equal("id SMALLINT, name VARCHAR(3), " + price + " NUMERIC(5,2)", string.Join(", ", cols.Select(c => c.Name + " " + c.Type)));
            // Rows are read from row 2, past the header, and only the first three values of each
            // are joined, so any extra values the reader appends don't affect the check.
            var rows = doc.GetEnumerator(page, 2, 1, maxRow, null, 0).Select(r => string.Join("|", r.Take(3))).ToList();
            Assert.Equal(new[] { "1|Ann|1.5", "2|Bob|22.25" }, rows);
        }

        [Fact]
        public void CsvFixedWidthAndXlsxFilesOpen()
        {
            using (var doc = ImportHelperBase.OpenDocument(Write("d.csv", Csv), FileKind.CSV))
                ReadsTheSample(doc);
            // Header fields start at 0, 4 and 9, giving widths 4 and 5; the last grows from 2 to 5
            // because "2   Bob  22.25" is 14 characters long. Its header is pr, hence the name
            // passed to ReadsTheSample.
            using (var doc = ImportHelperBase.OpenDocument(Write("d.txt", "id  name pr\n1   Ann  1.5\n2   Bob  22.25\n"), FileKind.FixedWidth))
            {
                // widths from the header, the last one widened to the longest line; padding found in the data is trimmed
                Assert.Equal("4 Trailing, 5 Trailing, 5 None", string.Join(", ", doc.FieldWidths.Select(f => f.Width + " " + f.Trim)));
                ReadsTheSample(doc, "pr");
            }
            var xlsx = Path.Combine(dir, "d.xlsx");
            using (var p = new ExcelPackage(new FileInfo(xlsx)))
            {
                var ws = p.Workbook.Worksheets.Add("Data");
                // LoadFromArrays writes from A1 and keeps numbers as numeric cells, so the reader
                // sees typed values rather than text.
                ws.Cells["A1"].LoadFromArrays(new[] { new object[] { "id", "name", "price" }, new object[] { 1, "Ann", 1.5 }, new object[] { 2, "Bob", 22.25 } });
                p.Save();
            }
            using (var doc = ImportHelperBase.OpenDocument(xlsx, FileKind.Excel))
            {
                // The workbook has one sheet, so one page, named after that sheet.
                Assert.Equal("Data", doc.PageNames.Values.Single());
                ReadsTheSample(doc);
            }
        }

        [Fact]
        public void CompressedCsvOpensThroughTheContainer()
        {
            var zip = Path.Combine(dir, "d.zip");
            // A ZIP holding a single CSV opens straight to that file, with no source to choose.
            new FileArchiver().CreateZIP(zip, new System.Collections.Generic.List<string> { Write("d.csv", Csv) }, null, false);
            using (var doc = ImportHelperBase.OpenDocument(zip, FileKind.Archive))
                ReadsTheSample(doc);

            var gz = Path.Combine(dir, "d.csv.gz");
            using (var s = new GZipOutputStream(File.Create(gz)))
                s.Write(Encoding.UTF8.GetBytes(Csv), 0, Csv.Length);
            // A GZip file holds one stream, and it must read exactly like the plain CSV sample.
            using (var doc = ImportHelperBase.OpenDocument(gz, FileKind.Archive))
                ReadsTheSample(doc);
        }

        [Fact]
        public void ContainerWithManyFilesWaitsForAChoice()
        {
            var zip = Path.Combine(dir, "two.zip");
            new FileArchiver().CreateZIP(zip, new System.Collections.Generic.List<string> { Write("a.csv", Csv), Write("b.txt", "x") }, null, false);
            // With two files inside, the container lists both in DataSourceNames and refuses
            // PageNames until SourceName is set.
            using (var doc = (CompressedContainer)ImportHelperBase.OpenDocument(zip, FileKind.Archive))
            {
                Assert.Equal(new[] { "a.csv", "b.txt" }, doc.DataSourceNames);
                Assert.Equal("The source file has not been selected", Assert.Throws<ApplicationException>(() => doc.PageNames).Message);
                // A name not in the archive is rejected, and so is b.txt, whose extension names no
                // readable kind.
                Assert.Throws<ApplicationException>(() => doc.SourceName = "c.csv");
                Assert.Throws<ApplicationException>(() => doc.SourceName = "b.txt"); // kind unknown from .txt
                doc.SourceName = "a.csv";
                ReadsTheSample(doc);
            }
            // A .rar file is refused as a container, and CSV text under an .xlsx name fails with a
            // message naming both Excel 2007 and Excel 2003.
            Assert.Throws<ApplicationException>(() => ImportHelperBase.OpenDocument(Write("d.rar", "x"), FileKind.Archive));
            var ex = Assert.Throws<ApplicationException>(() => ImportHelperBase.OpenDocument(Write("bad.xlsx", Csv), FileKind.Excel));
            Assert.Contains("Excel 2007", ex.Message);
            Assert.Contains("Excel 2003", ex.Message);
        }

        [Fact]
        public void NumericScaleFitsTheLongestFraction()
        {
            // 123456.5 has 6 integer digits and 1.125 has 3 fraction digits; like the sample's
            // NUMERIC(5,2) (2 + 2 + 1), the expected type is those counts plus one: 6 + 3 + 1 =
            // 10, scale 3.
            using (var doc = ImportHelperBase.OpenDocument(Write("n.csv", "n\n123456.5\n1.125\n"), FileKind.CSV))
                Assert.Equal("NUMERIC(10,3)", doc.GetColumnsData(1, DatabaseUtils.DataProviderType.PostgreSQLNative, 1, 1, 3, 1, true, false)[0].Type);
            var xlsx = Path.Combine(dir, "n.xlsx");
            using (var p = new ExcelPackage(new FileInfo(xlsx)))
            {
                // The same numbers stored as Excel doubles must give the same type as the CSV
                // text.
                p.Workbook.Worksheets.Add("Data").Cells["A1"].LoadFromArrays(new[] { new object[] { "n" }, new object[] { 123456.5 }, new object[] { 1.125 } });
                p.Save();
            }
            using (var doc = ImportHelperBase.OpenDocument(xlsx, FileKind.Excel))
                Assert.Equal("NUMERIC(10,3)", doc.GetColumnsData(doc.PageNames.Keys.First(), DatabaseUtils.DataProviderType.PostgreSQLNative, 1, 1, 3, 1, true, false)[0].Type);
        }

        [Fact]
        public void NumericScaleIsFoundUnderACommaDecimalCulture()
        {
            var xlsx = Path.Combine(dir, "c.xlsx");
            using (var p = new ExcelPackage(new FileInfo(xlsx)))
            {
                p.Workbook.Worksheets.Add("Data").Cells["A1"].LoadFromArrays(new[] { new object[] { "n" }, new object[] { 123.5 }, new object[] { 1.25 } });
                p.Save();
            }
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // Under de-DE the decimal separator is a comma, so culture-formatted numbers show a
            // comma, not a point; 123.5 and 1.25 must still give scale 2 and precision 3 + 2 + 1 =
            // 6.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                using (var doc = ImportHelperBase.OpenDocument(xlsx, FileKind.Excel))
                    Assert.Equal("NUMERIC(6,2)", doc.GetColumnsData(doc.PageNames.Keys.First(), DatabaseUtils.DataProviderType.PostgreSQLNative, 1, 1, 3, 1, true, false)[0].Type);
            }
            finally
            {
                // Restored in finally so the culture change does not leak into later tests on this
                // thread.
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void DelimiterAndColumnTypesAreGuessed()
        {
            using (var doc = ImportHelperBase.OpenDocument(Write("p.csv", "Id|ID|day|at|mixed|nothing\n1|70000|2020-01-31|2020-01-31 10:00|1|\n-200|3|2020-02-01|2020-02-01 11:30|abcd|\n"), FileKind.CSV))
            {
                // The pipe is the only separator common to both lines, and it must be found
                // without being named.
                Assert.Equal('|', doc.FieldDelimiter);
                var cols = doc.GetColumnsData(1, DatabaseUtils.DataProviderType.SqlServerNative, 1, 1, 3, 6, true, false);
                // Id and ID clash, so the second becomes ID_1; 70000 is beyond SMALLINT, so that
                // column is INT, while 1 and -200 fit SMALLINT; 1 beside abcd makes text of length
                // 4; an all-empty column gets VARCHAR(1).
                Assert.Equal("Id SMALLINT, ID_1 INT, day DATE, at DATETIME, mixed VARCHAR(4), nothing VARCHAR(1)",
                    string.Join(", ", cols.Select(c => c.Name + " " + c.Type)));
                // A column with a value in every data row is NOT NULL; the empty one allows nulls.
                Assert.True(cols[0].IsNotNull);
                Assert.False(cols[5].IsNotNull);
                // With the last argument true the first column is typed as text instead, its
                // length 4 coming from -200.
                cols = doc.GetColumnsData(1, DatabaseUtils.DataProviderType.SqlServerNative, 1, 1, 3, 1, true, true);
                Assert.Equal("VARCHAR(4)", cols[0].Type);
            }
        }
    }
}
