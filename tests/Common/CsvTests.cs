/*
 * Round-trips DataSets through CSVHelper text. GetCSV writes each table, optionally under a
 * [TableName] line, and FromCSV or LoadTable parse the text back into tables whose typed columns
 * drive the conversion. Further tests cover the export events that drop columns or stop the run,
 * and how LoadTable handles extra fields and a value that fails to convert.
 */
using System;
using System.Data;
using System.IO;
using Nordemex.MPP.Common;
using Xunit;

namespace Nordemex.MPP.Tests.Common
{
    public class CsvTests
    {
        /// <summary>
        /// One row puts a quote, a comma and a line break in Note, plus a date with milliseconds.
        /// The other row has null Note and DBNull At, so quoting, multi-line fields and empty
        /// values are all exercised.
        /// </summary>
        private static DataTable Orders()
        {
            var t = new DataTable("Orders");
            t.Columns.Add("Id", typeof(int));
            t.Columns.Add("Note", typeof(string));
            t.Columns.Add("At", typeof(DateTime));
            t.Rows.Add(1, "He said \"hi\", x\nline 2", new DateTime(2020, 1, 31, 13, 5, 9, 120));
            t.Rows.Add(2, null, DBNull.Value);
            return t;
        }

        [Fact]
        public void DataSetGoesOutAsCsvAndComesBack()
        {
            var ds = new DataSet();
            ds.Tables.Add(Orders());
            // A table with a column but no rows, expected to come back with zero rows.
            ds.Tables.Add("Empty").Columns.Add("X");
            string csv = new CSVHelper().GetCSV(ds, true, true);
            Assert.StartsWith("[Orders]" + Environment.NewLine + "Id,Note,At" + Environment.NewLine, csv);

            var back = new DataSet();
            // Clone copies the columns and their types without rows, giving FromCSV typed columns
            // to convert the text into int and DateTime.
            back.Tables.Add(Orders().Clone()); // typed columns, as the program's readers prepare them
            new CSVHelper().FromCSV(csv, back, true, true);
            var t = back.Tables["Orders"];
            Assert.Equal(2, t.Rows.Count);
            Assert.Equal("He said \"hi\", x\nline 2", t.Rows[0]["Note"]);
            Assert.Equal(new DateTime(2020, 1, 31, 13, 5, 9, 120), t.Rows[0]["At"]);
            Assert.Equal(2, t.Rows[1]["Id"]);
            // The null Note comes back as DBNull, not as an empty string.
            Assert.True(t.Rows[1].IsNull("Note"));
            Assert.Equal(0, back.Tables["Empty"].Rows.Count);
        }

        [Fact]
        public void BinaryValuesAndQuotedTextComeBack()
        {
            var t = new DataTable("Files");
            t.Columns.Add("Data", typeof(byte[]));
            t.Columns.Add("Title", typeof(string));
            t.Columns.Add("Note", typeof(string));
            // Bytes, a leading apostrophe, and embedded quotes with a comma must all survive the
            // text form unchanged.
            t.Rows.Add(new byte[] { 1, 2, 255 }, "'90s hits", "He said \"hi\", x");
            var ds = new DataSet();
            ds.Tables.Add(t);
            string csv = new CSVHelper().GetCSV(ds, true, true);

            var back = new DataSet();
            back.Tables.Add(t.Clone());
            new CSVHelper().FromCSV(csv, back, true, true);
            Assert.Equal(new byte[] { 1, 2, 255 }, back.Tables["Files"].Rows[0]["Data"]);
            Assert.Equal("'90s hits", back.Tables["Files"].Rows[0]["Title"]);
            Assert.Equal("He said \"hi\", x", back.Tables["Files"].Rows[0]["Note"]);
        }

        [Fact]
        public void EventsExcludeSkipAndStop()
        {
            var ds = new DataSet();
            ds.Tables.Add(Orders());
            ds.Tables.Add("Later").Columns.Add("X");
            var csv = new CSVHelper(';', "\n");
            csv.ExportingTable += (s, e) => e.FieldsToExclude.Add("Note");
            // Row 2 sets StopProcessing. The expected text therefore holds the header Id;At
            // without Note, row 1 with its date as 2020-01-31T13:05:09.1200000, an empty line, and
            // nothing from Later, so stopping ends the whole export. With the first flag false no
            // [Orders] line is written.
            csv.ExportingRow += (s, e) => e.StopProcessing = (int)e.Row["Id"] == 2;
            Assert.Equal("Id;At\n1;2020-01-31T13:05:09.1200000\n\n", csv.GetCSV(ds, false, true));
        }

        [Fact]
        public void BadValueNamesItsLineAndExtraFieldsAddColumns()
        {
            var t = new DataTable();
            t.Columns.Add("N", typeof(int));
            var csv = new CSVHelper();
            csv.LoadTable(new StringReader("1,a,b\n2\n"), t);
            Assert.Equal(new[] { "N", "COLUMN2", "COLUMN3" }, new[] { t.Columns[0].ColumnName, t.Columns[1].ColumnName, t.Columns[2].ColumnName });
            Assert.Equal("b", t.Rows[0][2]);

            // With 1 the first line is passed over, since skipped would fail to parse as an int.
            // Then 3 loads and x fails, and its FormatException comes wrapped in an
            // ApplicationException whose message ends Line number: 2, although x is the third line
            // of the text.
            var ex = Assert.Throws<ApplicationException>(() => csv.LoadTable(new StringReader("skipped\n3\nx\n"), t, 1));
            Assert.IsType<FormatException>(ex.InnerException);
            Assert.EndsWith("Line number: 2", ex.Message);
            // Two rows from the first load plus the row for 3 make three.
            Assert.Equal(3, t.Rows.Count); // the good row before the fault stays
        }
    }
}
