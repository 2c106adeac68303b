/*
 * Exports DataTables to a new, visible Excel workbook on a background thread, one worksheet per
 * table. OpenInExcel starts the thread and returns at once. The thread builds the workbook and,
 * before each table, calls the caller's handler on the main form's thread through Invoke. The
 * handler can rename the sheet, choose data-bar columns or skip the table. FillFromTable writes
 * each accepted table and applies data bars, a frozen header and an autofilter. Errors are logged
 * and shown on the main form, and the Finished callback runs there last.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using System.Threading;
using System.ComponentModel;
using System.Globalization;

using Microsoft.Office.Interop.Excel;

using Nordemex.MPP.Common;

using DataTable = System.Data.DataTable;

namespace Nordemex.MPP.Office
{
    public class ExcelHandler
    {
        /// <summary>
        /// Called once per table, with the table as sender, on the main form's thread before that
        /// table is written.
        /// </summary>
        public delegate void TableInfoRequiredDelegate(object sender, TableInfoRequiredEventArgs e);

        /// <summary>
        /// Cancel starts false; setting it true skips the table, so no worksheet is made for it.
        /// </summary>
        public class TableInfoRequiredEventArgs : CancelEventArgs
        {
            public DataTable Table { get; private set; }
            public List<ExcelDataBarInfo> DataBarColumns { get; private set; }
            public string WorksheetName { get; set; }

            internal TableInfoRequiredEventArgs(DataTable table)
                : base(false)
            {
                Table = table;
                DataBarColumns = new List<ExcelDataBarInfo>();
                // An empty name leaves the sheet with the name Excel gave it.
                WorksheetName = table == null ? string.Empty : table.TableName;
            }
        }

        /// <summary>
        /// Bundles the arguments, because ParameterizedThreadStart passes the thread only one
        /// object.
        /// </summary>
        private class ExcelOpenThreadParams
        {
            public DataTable[] Tables;
            public TableInfoRequiredDelegate TableInfoRequired;
            public EventHandler Finished;
        }

        private static MethodInvoker s_excelDataBarRefresher;

        /// <summary>
        /// Returns before any Excel work is done, so callers learn the outcome only through the
        /// callbacks.
        /// </summary>
        public static void OpenInExcel(DataTable[] tables, TableInfoRequiredDelegate tableInfoRequired, EventHandler onFinished)
        {
            ExcelOpenThreadParams prm = new ExcelOpenThreadParams() { Tables = tables, TableInfoRequired = tableInfoRequired, Finished = onFinished };
            ParameterizedThreadStart proc = new ParameterizedThreadStart(OpenInExcelThreadProc);
            Thread t = new Thread(proc);
            t.Start(prm);
        }

        private static void OpenInExcelThreadProc(object o)
        {
            MethodInvoker finishedInvoker = null;

            ExcelOpenThreadParams prm = (ExcelOpenThreadParams)o;
            try
            {
                // Makes conversions on this thread, while it talks to Excel through COM, use en-US
                // conventions whatever the user's regional settings are.
                Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture("en-US");
                DoOpenInExcel(prm.Tables, prm.TableInfoRequired);
            }
            catch (ThreadAbortException)
            {
                // Cancels the automatic rethrow of the abort, so the thread goes on to report it
                // and run Finished.
                Thread.ResetAbort();
                BaseConfig.Cfg.MainForm.Invoke(new MethodInvoker(() => { Utilities.ShowErrorDefault("Aborted by the user."); }));
            }
            catch (Exception e)
            {
                Utilities.Log.error(e);
                BaseConfig.Cfg.MainForm.Invoke(new MethodInvoker(() => { Utilities.ShowErrorDefault(e.Message); }));
            }

            // Reached after success, abort or error alike; Finished runs on the main form's thread
            // with a null sender.
            if (prm.Finished != null)
            {
                BaseConfig.Cfg.MainForm.Invoke(finishedInvoker ??
                    (finishedInvoker = new MethodInvoker(() => { prm.Finished(null, EventArgs.Empty); })));
            }
        }

        private static void DoOpenInExcel(DataTable[] tables, TableInfoRequiredDelegate tableInfoRequired)
        {
            // A null or empty array does nothing, and no Excel instance is started.
            if (tables != null && tables.Length > 0)
            {
                Microsoft.Office.Interop.Excel.Workbook book = null;
                Microsoft.Office.Interop.Excel.Application excel = Run();
                try
                {
                    book = excel.Workbooks.Add(Missing.Value);
                    // Deletes every sheet but the first, counting down because indexes shift after
                    // a delete: a new book with 3 sheets loses sheet 3, then sheet 2.
                    for (int j = book.Worksheets.Count; j > 1; j--)
                    {
                        (book.Worksheets[j] as Microsoft.Office.Interop.Excel.Worksheet).Delete();
                    }
                    excel.ScreenUpdating = true;

                    bool isFirstSheet = true;

                    foreach (DataTable table in tables)
                    {
                        MethodInvoker tableInfoRequiredInvoker = null;
                        TableInfoRequiredEventArgs tableInfoRequiredArgs = new TableInfoRequiredEventArgs(table);
                        if (tableInfoRequired != null)
                        {
                            // Invoke blocks until the handler returns, so its changes to the args
                            // are seen by the lines below.
                            BaseConfig.Cfg.MainForm.Invoke(tableInfoRequiredInvoker ?? 
                                (tableInfoRequiredInvoker = new MethodInvoker(() => { tableInfoRequired(table, tableInfoRequiredArgs); })));
                        }

                        if (!tableInfoRequiredArgs.Cancel)
                        {
                            // The first accepted table reuses the remaining sheet, and each later
                            // one gets a newly added sheet.
                            Worksheet xlSheet = (isFirstSheet
                                        ? book.Worksheets[1]
                                        : book.Worksheets.Add(Missing.Value, Missing.Value, Missing.Value, Missing.Value)) as Worksheet;
                            // Needed because FillFromTable freezes panes through
                            // excel.ActiveWindow, which acts on the active sheet.
                            xlSheet.Activate();
                            if (!string.IsNullOrEmpty(tableInfoRequiredArgs.WorksheetName))
                                xlSheet.Name = tableInfoRequiredArgs.WorksheetName;
                            FillFromTable(excel, table, xlSheet, 1, 1, tableInfoRequiredArgs.DataBarColumns, true, true);
                            xlSheet.Columns.AutoFit();

                            isFirstSheet = false;
                        }
                    }

                    // Still true only if every table was skipped, so the empty workbook is closed
                    // and Excel quit.
                    if (isFirstSheet)
                        Close(excel, book);
                    else
                    {
                        // shows excel
                        excel.Visible = true;
                        // Gives control of the Excel instance to the user, so it stays open after
                        // this thread ends.
                        excel.UserControl = true;
                    }
                }
                catch
                {
                    // Closes without saving, then rethrows so the thread procedure logs the error
                    // and shows it.
                    Close(excel, book);
                    throw;
                }
            }
        }

        /// <summary>
        /// Writes column names in startRow and each data row below it, one COM cell at a time: with
        /// both starts 1, headers fill row 1, the first data row fills row 2, and table column j
        /// goes to sheet column j + 1.
        /// </summary>
        private static void FillFromTable(Microsoft.Office.Interop.Excel.Application excel, DataTable table, Microsoft.Office.Interop.Excel.Worksheet worksheet,
            int startColumn, int startRow, List<ExcelDataBarInfo> bars, bool addAutoFilter, bool freezeTopRow)
        {
            for (int j = 0; j < table.Columns.Count; j++)
            {
                DataColumn column = table.Columns[j];
                worksheet.Cells[startRow, j + startColumn] = column.ColumnName;
            }
            for (int i = 0; i < table.Rows.Count; i++)
            {
                DataRow row = table.Rows[i];
                for (int j = 0; j < table.Columns.Count; j++)
                    worksheet.Cells[i + 1 + startRow, j + startColumn] = row[j];
            }

            if (bars != null)
            {
                // A failure here is only logged, so the sheet still gets its frozen header and
                // filter.
                try
                {
                    foreach (ExcelDataBarInfo dbi in bars)
                    {
                        // A bar whose column is not in this table gets -1 here and is ignored.
                        int col = table.Columns.IndexOf(dbi.Column);
                        if (col > -1)
                        {
                            // Formats the whole sheet column, header included, after removing any
                            // earlier conditions so only this bar remains.
                            Range dbRange = worksheet.Columns[col + startColumn, Missing.Value] as Range;
                            dbRange.FormatConditions.Delete();
                            Microsoft.Office.Interop.Excel.Databar dataBar = (Microsoft.Office.Interop.Excel.Databar)dbRange.FormatConditions.AddDatabar();
                            dataBar.BarFillType = XlDataBarFillType.xlDataBarFillGradient;
                            Microsoft.Office.Interop.Excel.FormatColor fcol = (Microsoft.Office.Interop.Excel.FormatColor)dataBar.BarColor;
                            fcol.Color = dbi.ExcelColor;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Utilities.Log.error(ex);
                }
            }

            if (freezeTopRow)
            {
                // Freezes the rows above and including startRow, which is the header row when
                // startRow is 1.
                excel.ActiveWindow.SplitRow = startRow;
                excel.ActiveWindow.FreezePanes = true;
            }
            if (addAutoFilter)
            {
                worksheet.EnableAutoFilter = true;
                // Filters the sheet's data region and bolds the header row.
                worksheet.Cells.AutoFilter(1, Missing.Value, XlAutoFilterOperator.xlAnd, Missing.Value, Missing.Value);
                (worksheet.Rows[startRow, Missing.Value] as Microsoft.Office.Interop.Excel.Range).Font.Bold = true;
            }
        }

        /// <summary>
        /// Starts a new Excel instance on every call.
        /// </summary>
        internal static Microsoft.Office.Interop.Excel.Application Run()
        {
            return new ApplicationClass();// Create a new instance of the COM object derived from ApplicationClass
        }

        /// <summary>
        /// Closes the workbook without saving and then quits Excel. A failed close is logged and
        /// Quit is still tried, and no error leaves this method.
        /// </summary>
        internal static void Close(Microsoft.Office.Interop.Excel.Application excel, Workbook workbook)
        {
            try
            {
                if (workbook != null)
                {
                    try
                    {
                        workbook.Close(false, Missing.Value, Missing.Value); // closes and not saves
                    }
                    catch (Exception ex)
                    {
                        Utilities.Log.error(ex);
                    }
                    workbook = null;
                }

                excel.Quit();
            }
            catch (Exception e)
            {
                Utilities.Log.error(e);
            }
        }
    }
}
