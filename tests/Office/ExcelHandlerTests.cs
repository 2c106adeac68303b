/*
 * Checks that ExcelHandler.OpenInExcel turns a DataTable into a visible Excel workbook. The
 * per-table callback skips one table, names the sheet and asks for a data bar, and the completion
 * callback sets a flag that the test polls. The one new workbook is then read back through Excel
 * interop to check the cell values, the bold header, the frozen first row, the autofilter, and the
 * bar's column and colour.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using Nordemex.MPP.Common;
using Nordemex.MPP.Office;
using Xunit;
using DataTable = System.Data.DataTable;

namespace Nordemex.MPP.Tests.Office
{
    public class ExcelHandlerTests
    {
        private class TestConfig : BaseConfig { }

        [Fact]
        public void OpenInExcelFillsWorkbookWithResultSet()
        {
            // Later lines dereference BaseConfig.Cfg, so building a subclass is relied on to set
            // it when no config exists yet.
            if (BaseConfig.Cfg == null)
                new TestConfig();
            Form main = new Form();
            // Reading Handle creates the window. The previous MainForm is restored in finally, so
            // later tests see it unchanged.
            IntPtr handle = main.Handle;
            Form mainBefore = BaseConfig.Cfg.MainForm;
            BaseConfig.Cfg.MainForm = main;
            try
            {

            DataTable t1 = new DataTable("sales");
            t1.Columns.Add("region");
            t1.Columns.Add("amount", typeof(int));
            t1.Rows.Add("north", 5);
            t1.Rows.Add("south", 7);
            DataTable skipped = new DataTable("skipped");
            // The count of workbooks created before the call lets Skip(before) pick only the one
            // that this call adds.
            int before = Workbooks.Created.Count;
            bool finished = false;

            ExcelHandler.OpenInExcel(new[] { t1, skipped },
                (s, e) =>
                {
                    e.Cancel = e.Table == skipped;
                    e.WorksheetName = "Sales";
                    e.DataBarColumns.Add(new ExcelDataBarInfo(t1.Columns["amount"]) { Color = Color.FromArgb(0, 128, 255) });
                },
                (s, e) => finished = true);
            // Waits up to 1000 rounds of 10 ms, about ten seconds, pumping Windows messages while
            // the finish callback is awaited.
            for (int i = 0; i < 1000 && !finished; i++)
            {
                System.Windows.Forms.Application.DoEvents();
                Thread.Sleep(10);
            }

            Assert.True(finished);
            Workbook book = Workbooks.Created.Skip(before).Single();
            Assert.True(book.Application.Visible);
            Worksheet sheet = book.Worksheets.Single();
            Assert.Equal("Sales", sheet.Name);
            // Reads rows 1 to 3 and columns 1 to 2 row by row: the header row, then north with 5,
            // then south with 7.
            Assert.Equal(new object[] { "region", "amount", "north", 5, "south", 7 },
                new[] { 1, 2, 3 }.SelectMany(r => new[] { 1, 2 }.Select(c => ((Range)sheet.Cells[r, c]).Value2)));
            Assert.True(sheet.AutoFilterMode);
            Assert.True(((Range)sheet.Rows[1, Type.Missing]).Font.Bold);
            Assert.True(sheet.FreezePanes);
            Assert.Equal(1, sheet.SplitRow);
            Databar bar = sheet.DataBars.Single();
            Assert.Equal(2, bar.AppliesTo.Column);
            // Excel stores colours as BGR, so RGB(0, 128, 255) reads back as 0xFF8000.
            Assert.Equal(0xFF8000, bar.BarColor.Color);
            }
            finally { BaseConfig.Cfg.MainForm = mainBefore; }
        }
    }
}
