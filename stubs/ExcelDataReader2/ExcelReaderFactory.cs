// Stand-in for the ExcelDataReader 2.x API (namespace Excel) that the .xls import calls;
// the reading is handed on to the served ExcelDataReader 3.6.0 (its .NET Framework build needs no code-page registration).
using System;
using System.Data;
using System.IO;

namespace Excel
{
    public interface IExcelDataReader : IDisposable
    {
        bool IsFirstRowAsColumnNames { get; set; }
        DataSet AsDataSet();
    }

    public static class ExcelReaderFactory
    {
        /// <summary>Opens a '97-2003 (.xls) workbook.</summary>
        public static IExcelDataReader CreateBinaryReader(Stream fileStream)
        {
            return new ExcelBinaryReader(fileStream);
        }
    }

    internal sealed class ExcelBinaryReader : IExcelDataReader
    {
        private readonly ExcelDataReader.IExcelDataReader reader;

        internal ExcelBinaryReader(Stream fileStream)
        {
            // As in the 2.x API, a file that cannot be read does not throw here: AsDataSet then returns null.
            try { reader = ExcelDataReader.ExcelReaderFactory.CreateBinaryReader(fileStream); }
            catch (Exception) { reader = null; }
        }

        public bool IsFirstRowAsColumnNames { get; set; }

        /// <summary>One table per sheet, named after it; columns are Column1, Column2, ... or taken from the first row.</summary>
        public DataSet AsDataSet()
        {
            if (reader == null) return null;
            try
            {
                DataSet ds = new DataSet();
                reader.Reset();
                do
                {
                    DataTable dt = ds.Tables.Add(reader.Name);
                    bool header = IsFirstRowAsColumnNames;
                    for (int i = 0; i < reader.FieldCount; i++) dt.Columns.Add("Column" + (i + 1), typeof(object));
                    dt.BeginLoadData();
                    while (reader.Read())
                    {
                        object[] values = new object[reader.FieldCount];
                        for (int i = 0; i < values.Length; i++) values[i] = reader.GetValue(i) ?? DBNull.Value;
                        if (header)
                        {
                            header = false;
                            for (int i = 0; i < values.Length; i++)
                            {
                                string name = Convert.ToString(values[i]);
                                if (name.Length > 0 && !dt.Columns.Contains(name)) dt.Columns[i].ColumnName = name;
                            }
                        }
                        else dt.LoadDataRow(values, false);
                    }
                    dt.EndLoadData();
                } while (reader.NextResult());
                return ds;
            }
            catch (Exception) { return null; }
        }

        public void Dispose()
        {
            if (reader != null) reader.Dispose();
        }
    }
}
