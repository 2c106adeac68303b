using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;

namespace Nordemex.MPP.Common
{
    /// <summary>
    /// Reads fixed-width text into a DataTable, the fixed-width twin of CSVHelper: each line is cut
    /// into fields by ColumnWidths, and missing columns are added as string columns COLUMNn.
    /// </summary>
    public class FixedWidthFile
    {
        [Serializable]
        public class FieldInfo
        {
            public int Width { get; set; }
            public StringUtils.TrimOptions Trim { get; set; }

            public FieldInfo()
            {
                Trim = StringUtils.TrimOptions.None;
            }

            public FieldInfo(int width, StringUtils.TrimOptions trim)
            {
                Width = width;
                Trim = trim;
            }
        }

        private bool stopProcessing;

        public FixedWidthFile()
        {
            ColumnWidths = new List<FieldInfo>();
        }

        public List<FieldInfo> ColumnWidths { get; private set; }

        /// <summary>
        /// Raised for every imported row before it is added to the table.
        /// </summary>
        public event CSVHelper.ImportingRowEventHandler ImportingRow;

        /// <summary>
        /// Cuts a line into the fields given by ColumnWidths. Text past the last field is ignored,
        /// and fields past the end of the line are empty.
        /// </summary>
        public string[] SplitLine(string line)
        {
            string[] items = new string[ColumnWidths.Count];
            int pos = 0;
            for (int i = 0; i < items.Length; i++)
            {
                int width = Math.Max(ColumnWidths[i].Width, 0);
                string s = pos < line.Length ? line.Substring(pos, Math.Min(width, line.Length - pos)) : string.Empty;
                pos += width;
                switch (ColumnWidths[i].Trim)
                {
                    case StringUtils.TrimOptions.Leading: s = s.TrimStart(); break;
                    case StringUtils.TrimOptions.Trailing: s = s.TrimEnd(); break;
                    case StringUtils.TrimOptions.Both: s = s.Trim(); break;
                }
                items[i] = s;
            }
            return items;
        }

        /// <summary>
        /// Like CSVHelper.LoadTable: the first line is read before linesToSkip lines are discarded,
        /// and an ImportingRow handler can skip rows or stop the load.
        /// </summary>
        public void LoadTable(TextReader reader, DataTable table, int linesToSkip)
        {
            int lineNumber = 0;
            stopProcessing = false;
            table.BeginLoadData();
            try
            {
                string line = reader.ReadLine();
                for (int i = 0; i < linesToSkip && line != null; i++)
                    line = reader.ReadLine();
                try
                {
                    while (line != null && !stopProcessing)
                    {
                        lineNumber++;
                        ImportLine(table, line);
                        line = reader.ReadLine();
                    }
                }
                catch (ApplicationException ae)
                {
                    if (ae.InnerException is FormatException)
                        throw new ApplicationException(string.Format("{0}{1}Line number: {2}", ae.Message, Environment.NewLine, lineNumber), ae.InnerException);
                    throw;
                }
            }
            finally
            {
                table.EndLoadData();
                table.AcceptChanges();
            }
        }

        /// <summary>
        /// Imports one line as a row. Empty fields become null, and values of non-string columns
        /// are converted with the invariant culture.
        /// </summary>
        public void ImportLine(DataTable table, string line)
        {
            string[] items = SplitLine(line);
            for (int i = table.Columns.Count; i < items.Length; i++)
                table.Columns.Add(CSVHelper.GetUniqueColumnName(table, "COLUMN", i + 1));

            object[] values = new object[table.Columns.Count];
            for (int i = 0; i < items.Length; i++)
            {
                DataColumn dc = table.Columns[i];
                string svalue = items[i].Length > 0 ? items[i] : null;
                try
                {
                    values[i] = svalue == null || dc.DataType == typeof(string)
                        ? (object)svalue
                        : Convert.ChangeType(svalue, dc.DataType, CultureInfo.InvariantCulture);
                }
                catch (FormatException fe)
                {
                    string message = string.Format("Invalid data type encountered during data row import.\r\nTable name: {0}\r\nColumn name: {1}\r\nExpected data type: {2}\r\nSupplied value: `{3}`\r\nSource field index: {4}\r\nSource line: `{5}`",
                        table.TableName, dc.ColumnName, dc.DataType.Name, svalue, i, line);
                    throw new ApplicationException(message, fe);
                }
            }

            DataRow dr = table.NewRow();
            dr.ItemArray = values;
            CSVHelper.ImportingRowEventArgs e = new CSVHelper.ImportingRowEventArgs(table, dr);
            if (ImportingRow != null)
                ImportingRow(this, e);
            stopProcessing = e.StopProcessing;
            if (!stopProcessing && !e.SkipRow)
                table.Rows.Add(dr);
        }
    }
}
