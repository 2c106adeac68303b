using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Threading;
using System.IO;

namespace Nordemex.MPP.Common
{
  /// <summary>
  /// Writes every table of a DataSet as delimited text and reads it back. Each table is laid out as
  /// an optional "[TableName]" line, an optional header line, one line per row, and then one empty
  /// line. Event handlers can skip or stop tables and rows and exclude columns.
  /// </summary>
  public class CSVHelper
  {
    public delegate void ImportingTableEventHandler(object sender, ImportingTableEventArgs e);
    public delegate void ExportingTableEventHandler(object sender, ExportingTableEventArgs e);
    public delegate void ImportingRowEventHandler(object sender, ImportingRowEventArgs e);
    public delegate void ExportingRowEventHandler(object sender, ExportingRowEventArgs e);

    #region ArgumentClasses

    // ArgumentsClasses

    /// <summary>
    /// This class defines the argument to ExportingTable event
    /// </summary>
    public class ExportingTableEventArgs : EventArgs
    {
      // readonly
      /// <summary>
      /// Table to be exported
      /// </summary>
      public DataTable Table
      {
        get;
        private set;
      }

      // read-write
      /// <summary>
      /// List of all columns to exclude in the exported CSV string
      /// </summary>
      public List<string> FieldsToExclude
      {
        get;
        private set;
      }

      /// <summary>
      /// If the GetCSV should include the timezone information of dates. 
      /// </summary>
      public bool IncludeTZToDate
      {
        get;
        set;
      }

      /// <summary>
      /// If the GetCSV should include the milliseconds info on the dates (if there's any) 
      /// </summary>
      public bool IncludeMilliseconds
      {
        get;
        set;
      }

      /// <summary>
      /// If this is set to true then the active table will be skipped during the GetCSV operation
      /// </summary>
      public bool SkipTable
      {
        get;
        set;
      }

      /// <summary>
      /// This property is intended to set in the handler of the event to indicate
      /// processing should be stopped. No more tables from the DataSet will be exported.
      /// </summary>
      public bool StopProcessing
      {
        get;
        set;
      }

      /// <summary>
      /// Constructor
      /// </summary>
      /// <param name="table"></param>
      public ExportingTableEventArgs(DataTable table)
      {
        // let the event caller ensure we're dealing with a good DataTable
        Table = table;

        FieldsToExclude = (new List<string>());

        // set the default values
        IncludeTZToDate = false;
        IncludeMilliseconds = true;
        SkipTable = false;
        StopProcessing = false;
      }
    }

    /// <summary>
    /// This class defines the argument to ImportingTable event
    /// </summary>
    public class ImportingTableEventArgs : EventArgs
    {
      // readonly
      /// <summary>
      /// Table to be imported
      /// </summary>
      public DataTable Table
      {
        get;
        private set;
      }

      /// <summary>
      /// An array of strings representing the column names in the CSV file
      /// </summary>
      public string[] CsvColumns
      {
        get;
        private set;
      }

      // read-write
      /// <summary>
      /// List of all columns to exclude in the imported table
      /// </summary>
      public List<string> FieldsToExclude
      {
        get;
        private set;
      }

      /// <summary>
      /// Column value data types in the input stream
      /// </summary>
      public Dictionary<string, Type> InColumnTypes
      {
        get;
        private set;
      }

      /// <summary>
      /// If this is set to true then the active table will be skipped during the ImportCSV operation
      /// </summary>
      public bool SkipTable
      {
        get;
        set;
      }

      /// <summary>
      /// This property is intended to set in the handler of the event to indicate
      /// processing should be stopped. No more tables from the DataSet will be imported.
      /// </summary>
      public bool StopProcessing
      {
        get;
        set;
      }

      /// <summary>
      /// Constructor
      /// </summary>
      /// <param name="table"></param>
      /// <param name="csvColumns"></param>
      public ImportingTableEventArgs(DataTable table, string[] csvColumns)
      {
        // let the event caller ensure we're dealing with a good DataTable
        Table = table;
        CsvColumns = csvColumns;

        FieldsToExclude = (new List<string>());
        InColumnTypes = (new Dictionary<string,Type>());
        StopProcessing = false;
      }
    }

    /// <summary>
    /// This class defines the argument to the ExportingRow event
    /// </summary>
    public class ExportingRowEventArgs : EventArgs
    {
      // readonly
      /// <summary>
      /// Table that contains the row
      /// </summary>
      public DataTable Table
      {
        get;
        private set;
      }

      /// <summary>
      /// Row to be exported
      /// </summary>
      public DataRow Row
      {
        get;
        private set;
      }

      // read-write
      /// <summary>
      /// If this is set to true then the active row will be skipped during the GetCSV operation
      /// </summary>
      public bool SkipRow
      {
        get;
        set;
      }

      /// <summary>
      /// This property is intended to set in the handler of the event to indicate
      /// processing should be stopped. No more rows from the table will be exported.
      /// </summary>
      public bool StopProcessing
      {
        get;
        set;
      }

      /// <summary>
      /// Constructor
      /// </summary>
      /// <param name="table"></param>
      /// <param name="row"></param>
      public ExportingRowEventArgs(DataTable table, DataRow row)
      {
        // let the event caller ensure we're dealing with a good DataTable
        Table = table;

        Row = row;

        // set the default values
        SkipRow = false;
        StopProcessing = false;
      }
    }

    /// <summary>
    /// This class defines the argument to the ImportingRow event
    /// </summary>
    public class ImportingRowEventArgs : EventArgs
    {
      // readonly
      /// <summary>
      /// Table that the row will be imported to
      /// </summary>
      public DataTable Table
      {
        get;
        private set;
      }

      /// <summary>
      /// Row being imported
      /// </summary>
      public DataRow Row
      {
        get;
        private set;
      }

      // read-write
      /// <summary>
      /// If this is set to true then the active row will be skipped during the ImportCSV operation
      /// </summary>
      public bool SkipRow
      {
        get;
        set;
      }

      /// <summary>
      /// This property is intended to set in the handler of the event to indicate
      /// processing should be stopped. No more rows from the input file will be imported.
      /// </summary>
      public bool StopProcessing
      {
        get;
        set;
      }

      /// <summary>
      /// Constructor
      /// </summary>
      /// <param name="table"></param>
      /// <param name="row"></param>
      public ImportingRowEventArgs(DataTable table, DataRow row)
      {
        // let the event caller ensure we're dealing with a good DataTable
        Table = table;

        Row = row;

        // set the default values
        SkipRow = false;
        StopProcessing = false;
      }
    }

    #endregion

    #region Event handling

    /// <summary>
    /// Raised just before importing a table from the file. This event can handle
    /// removal of columns from the table creation in the case that the file has columns
    /// that the table doesn't. One way to fix this issue is to add the missing columns
    /// to the source table using DataTable.Columns.Add(...). If these subsequently aren't
    /// removed from the table, and the data in the file is no good for the table structure
    /// then an exception stating erroneous data will be thrown later. One way to determine
    /// if this is the problem is that the column that cannot be imported must be found in
    /// the ImportingTableEventArgs.CSVColumns array and must be added to the FieldsToExclude
    /// list. As an added bonus, this works for columns that are not null, and do not get a
    /// default value when calling DataTable.Columns.Add(...). These kinds of columns can be
    /// present in the table schema but the data in the input file must not call these columns
    /// in the header row, or the import will fail. This is because the DataTable wasn't given
    /// a manual entry of values for these type of columns.
    /// </summary>
    public event ImportingTableEventHandler ImportingTable;

    /// <summary>
    /// Raised before exporting a particular table in the DataSet
    /// </summary>
    public event ExportingTableEventHandler ExportingTable;

    /// <summary>
    /// Raised during the CSV export for all rows of all tables that are exported
    /// </summary>
    public event ExportingRowEventHandler ExportingRow;

    /// <summary>
    /// Raised during the CSV import for all rows of all tables that are imported
    /// </summary>
    public event ImportingRowEventHandler ImportingRow;

    #endregion

    #region Constructors

    /// <summary>
    /// Holds the double-quote character as a string. GetWriteableValue replaces it with
    /// DoubledQuoteString, so a"b is written as "a""b".
    /// </summary>
    public static readonly string SingleQuoteString = '\"'.ToString();
    public static readonly char[] TimezoneSigns = " -+".ToCharArray();

    public const string DecimalSeparator = ".";
    public const string TableNamePrefix = "[";
    public const string TableNameSuffix = "]";
    public const char DoubleQuoteChar = '\"';
    public const string DoubledQuoteString = "\"\"";
    /// <summary>
    /// fffffff writes seven fractional digits, and zzz writes the offset as sign, hours, colon and
    /// minutes. These formats are used with the invariant culture, so the output does not depend on
    /// system settings.
    /// </summary>
    public const string DateTimeString = "yyyy-MM-ddTHH:mm:ss.fffffffzzz";
    public const string DateTimeStringNoTimezone = "yyyy-MM-ddTHH:mm:ss.fffffff";
    public const string DateTimeStringNoMilliseconds = "yyyy-MM-ddTHH:mm:sszzz";
    public const string DateTimeStringNoTimezoneNoMilliseconds = "yyyy-MM-ddTHH:mm:ss";
    public static readonly string SystemNewLine = System.Environment.NewLine;
    /// <summary>
    /// This is read once, when the type is initialized, from the culture of the thread doing it,
    /// and later culture changes are not seen. Under a culture that prints a double as 1,5, the
    /// value is written as 1.5.
    /// </summary>
    public static string systemDecimalSeparator = Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator;
    /// <summary>
    /// The Separator setter rebuilds this, because the splitter keeps its own copy of the
    /// separator.
    /// </summary>
    private CSVLineSplitter splitter;
    private char separator;

    public CSVHelper()
        : this(',', SystemNewLine)
    {
    }

    /// <summary>
    /// The separator must not be '\0'. The field starts at '\0', so the setter would see no change
    /// and would never create the splitter.
    /// </summary>
    public CSVHelper(char separator, string newLine)
    {
      this.Separator = separator;
      this.NewLine = newLine;
    }

    #endregion

    #region Public properties

    public string NewLine { get; set; }

    public char Separator
    {
      get { return this.separator; }
      set
      {
        // A new splitter is built only when the value changes, which keeps reading and writing on
        // the same separator.
        if (this.separator != value)
        {
          this.separator = value;
          this.splitter = new CSVLineSplitter(this.separator);
        }
      }
    }

    #endregion

    #region Private methods

    // handle placeholders
    private static void EncodeSpecialChars(ref string s)
    {
    }

    private static void DecodeSpecialChars(ref string s)
    {
    }
    #endregion

    #region Static methods

    public static string GetWriteableValue(object o)
    {
      return GetWriteableValue(o, ',');
    }

    /// <summary>
    /// null and DBNull give an empty string. A non-empty value is quoted when it contains the
    /// separator, a double quote, CR or LF, and its quotes are doubled. For example, He said "hi",
    /// x becomes "He said ""hi"", x".
    /// </summary>
    public static string GetWriteableValue(object o, char separator)
    {
      string result = string.Empty;

      if (o != null && o != Convert.DBNull)
      {
        result = o.ToString();

        // handle decimals
        if (o is double || o is float || o is decimal)
        {
          // convert to canonical form
          if (systemDecimalSeparator != DecimalSeparator)
          {
            result = result.Replace(systemDecimalSeparator, DecimalSeparator);
          }
        }

        // An empty string is never quoted, so it is written the same way as null. On import
        // ImportLine turns both into null.
        bool quoteValue = ((result.Length > 0) &&
            ((result.IndexOf(separator) != -1) || (result.IndexOf(DoubleQuoteChar) != -1) || (result.IndexOf('\n') != -1) || (result.IndexOf('\r') != -1)));

        bool haveDoubleQuotes = result.IndexOf(DoubleQuoteChar) != -1;

        if (quoteValue)
        {
          if (haveDoubleQuotes)
          {
            result = result.Replace(CSVHelper.SingleQuoteString, CSVHelper.DoubledQuoteString);
          }
          result = (char)DoubleQuoteChar + result + (char)DoubleQuoteChar;
        }

        if (o is string)
        {
          CSVHelper.EncodeSpecialChars(ref result);
        }
      }

      return result;
    }

    #endregion

    #region Public methods

    // produces the CSV string from the DataTable 
    public string GetCSV(DataSet dataset, bool appendTableSections, bool appendHeaders)
    {
      using (StringWriter sb = new StringWriter())
      {
        this.WriteCSV(sb, dataset, appendTableSections, appendHeaders);
        sb.Flush();
        return sb.ToString();
      }
    }

    /// <summary>
    /// Tables are written in DataSet order. StopProcessing from ExportingTable ends the export
    /// before that table is written. StopProcessing from ExportingRow ends the remaining rows,
    /// still writes the table's closing empty line, and lets no later table follow. SkipTable
    /// writes nothing for that table, not even the section line.
    /// </summary>
    public void WriteCSV(System.IO.TextWriter sb, DataSet dataset, bool appendTableSections, bool appendHeaders)
    {
      bool stopProcessing = false;

      foreach (DataTable table in dataset.Tables)
      {
        if (stopProcessing)
        {
          break;
        }

        ExportingTableEventArgs etea = new ExportingTableEventArgs(table);
        this.OnExportingTable(etea);
        stopProcessing = etea.StopProcessing;

        if (!stopProcessing && !etea.SkipTable)
        {
          if (appendTableSections)
          {
            sb.Write(CSVHelper.TableNamePrefix);
            sb.Write(table.TableName);
            sb.Write(CSVHelper.TableNameSuffix);
            sb.Write(this.NewLine);
          }

          // Exclusion matches column names the way List<string>.Contains compares them, and names
          // not in the table are ignored.
          List<int> fieldsToExclude = new List<int>();
          for (int i = 0; i < table.Columns.Count; i++)
          {
            bool skip = etea.FieldsToExclude.Contains(table.Columns[i].ColumnName);

            if (skip)
            {
              fieldsToExclude.Add(i);
            }
          }

          // the output table may have no columns at all
          bool haveColumns = false;
          int headerIndex = 0;
          for (int i = 0; i < table.Columns.Count; i++)
          {
            if (!fieldsToExclude.Contains(i))
            {
              haveColumns = true; // we need at least one column in our import table for that table
              if (appendHeaders)
              {
                if (headerIndex > 0)
                {
                  sb.Write(this.Separator);
                }
                ++headerIndex;
                sb.Write(GetWriteableValue(table.Columns[i].ColumnName, this.Separator));
              }
            }
          }

          // When every column is excluded, or the table has none, neither the header line break
          // nor any row is written. The section line and the closing empty line are still written.
          if (haveColumns)
          {
            if (appendHeaders)
            {
              sb.Write(this.NewLine);
            }

            for (int j = 0; j < table.Rows.Count && !stopProcessing; j++)
            {
              DataRow dr = table.Rows[j];

              ExportingRowEventArgs erea = new ExportingRowEventArgs(table, dr);
              this.OnExportingRow(erea);
              stopProcessing = erea.StopProcessing;

              if (!stopProcessing && !erea.SkipRow)
              {
                int itemIndex = 0;
                for (int i = 0; i < table.Columns.Count; i++)
                {
                  if (!fieldsToExclude.Contains(i))
                  {
                    if (itemIndex > 0)
                    {
                      sb.Write(this.separator);
                    }
                    ++itemIndex;

                    // This is true only for a non-null byte[] value. That value is written
                    // unquoted as Base64, whose characters are letters, digits, '+', '/' and '='.
                    if (!(dr.IsNull(i) || (table.Columns[i].DataType != typeof(byte[]))))
                    {
                      sb.Write(Convert.ToBase64String((byte[])dr[i]));
                    }
                    else if (!dr.IsNull(i) && (table.Columns[i].DataType == typeof(DateTime)))
                    {
                      // DateTime values are dumped with 7th digit precision after the second;
                      // use canonical form always, regardless of system settings
                      string theDateTimeString = etea.IncludeTZToDate ? (etea.IncludeMilliseconds ? CSVHelper.DateTimeString : CSVHelper.DateTimeStringNoMilliseconds) : (etea.IncludeMilliseconds ? CSVHelper.DateTimeStringNoTimezone : CSVHelper.DateTimeStringNoTimezoneNoMilliseconds);
                      // DateTime.MinValue is written as an empty field, so on import it comes back
                      // as the column default, not MinValue. With the default args (no timezone,
                      // with milliseconds), DateTimeStringNoTimezone is chosen.
                      if ((DateTime)dr[i] != DateTime.MinValue)
                      {
                        sb.Write(((DateTime)dr[i]).ToString(theDateTimeString, CultureInfo.InvariantCulture));
                      }
                    }
                    else
                    {
                      // The value is converted with the invariant culture first, so numbers
                      // already use "." and the numeric branch of GetWriteableValue is not reached
                      // from here. DBNull becomes an empty field.
                      sb.Write(GetWriteableValue(Convert.ToString(dr[i], CultureInfo.InvariantCulture), this.Separator));
                    }
                  }
                }

                // we need to write a new line after every record
                sb.Write(this.NewLine);
              }
            }
          }

          // an empty line separates the tables
          sb.Write(this.NewLine);
        }
      }
    }

    /// <summary>
    /// Gives the table column index for each CSV header field, or -1 when the table has no column
    /// of that name, and ImportLine drops fields mapped to -1. Duplicate header names map to the
    /// same column, and the later field's value wins.
    /// </summary>
    private int[] GetColumnMappings(DataTable table, string[] csvColumnNames)
    {
      int[] result = new int[csvColumnNames.Length];
      for (int i = 0; i < csvColumnNames.Length; i++)
      {
        result[i] = table.Columns.IndexOf(csvColumnNames[i]);
      }

      return result;
    }

    /// <summary>
    /// Returns the text between "[" and "]" of the trimmed line, or null. " [Orders] " gives
    /// Orders. "[]" gives null, and so does any line that does not both start and end with the
    /// brackets. When detection is on, any data line of that shape is taken as the start of a
    /// section.
    /// </summary>
    public static string ExtractTableName(string s)
    {
      if (s == null)
      {
        return null;
      }

      s = s.Trim();
      if ((s.Length <= TableNamePrefix.Length + TableNameSuffix.Length) ||
          !s.StartsWith(TableNamePrefix) || !s.EndsWith(TableNameSuffix))
      {
        return null;
      }
      return s.Substring(TableNamePrefix.Length, s.Length - TableNamePrefix.Length - TableNameSuffix.Length);
    }

    public void ImportLine(DataTable table, string csvString)
    {
      bool stopProcessing = false;
      ImportLine(table, csvString, null, null, ref stopProcessing);
    }

    /// <summary>
    /// An empty line adds no row, which is how the empty line after each table is passed over.
    /// </summary>
    protected void ImportLine(DataTable table, string csvString, int[] headerFieldsMapping, List<int> fieldsToExclude, ref bool stopProcessing)
    {
      if (csvString.Length > 0)
      {
        // A null or empty mapping means fields are placed by position.
        bool useHeaderMapping = (headerFieldsMapping ?? new int[0]).Length > 0;

        string[] items = this.splitter.SplitLine(csvString);
        if (items.Length > 0)
        {
          // Extra fields add string columns named COLUMNn, counting from 1, so a two-column table
          // given a,b,c gains COLUMN3. This also happens when a header mapping is in use, and the
          // mapping's length still bounds which fields are read.
          if (items.Length > table.Columns.Count)
          {
            // we need to add columns 
            // start adding at zero-based position of the next item index
            for (int i = table.Columns.Count; i < items.Length; i++)
            {
              table.Columns.Add(CSVHelper.GetUniqueColumnName(table, "COLUMN", i + 1));
            }
          }

          // Slots that are not set stay null, and the ItemArray setter leaves those columns at
          // their default value. So empty, unmapped and missing fields all end up with the column
          // default.
          object[] values = new object[table.Columns.Count];

          for (int i = 0; i < items.Length && i < (useHeaderMapping ? headerFieldsMapping.Length : int.MaxValue); i++)
          {
            int colIndex = useHeaderMapping ? headerFieldsMapping[i] : i;

            if ((colIndex > -1) && (colIndex < table.Columns.Count) && (fieldsToExclude == null || !fieldsToExclude.Contains(i)))
            {
              DataColumn dc = table.Columns[colIndex];
              // Only an empty field becomes null. Spaces are kept and passed to the conversion.
              string svalue = (items[i].Length > 0 ? items[i] : null);
              object value = svalue;
              try
              {
                if (svalue != null)
                {
                  if (dc.DataType == typeof(string))
                  {
                    CSVHelper.DecodeSpecialChars(ref svalue);
                    value = svalue;
                  }
                  else
                  {
                    // Parsing uses the invariant culture, so numbers need "." as the decimal mark.
                    // Only FormatException is rewrapped below. Other failures, such as
                    // OverflowException for "300" in a byte column, or InvalidCastException, pass
                    // through unchanged.
                    value = (dc.DataType == typeof(byte[])) ? (object)Convert.FromBase64String(svalue) : Convert.ChangeType(svalue, dc.DataType, CultureInfo.InvariantCulture);
                  }
                }
                values[colIndex] = value;
              }
              catch (FormatException fe)
              {
                string message = string.Format("Invalid data type encountered during data row import.\r\nTable name: {0}\r\nColumn name: {1}\r\nExpected data type: {2}\r\nSupplied value: `{3}`\r\nSource field index: {4}\r\nSource line: `{5}`",
                    table.TableName, dc.ColumnName, dc.DataType.Name, svalue, i, csvString);
                // LoadTable recognizes this exception by its inner FormatException and adds the
                // line number.
                throw new ApplicationException(message, fe);
              }
            }
          }

          // The row is built but not yet attached when the event is raised, so a handler can
          // change it, skip it or stop. On stop this row is not added either.
          DataRow dr = table.NewRow();
          dr.ItemArray = values;

          ImportingRowEventArgs ireva = new ImportingRowEventArgs(table, dr);
          OnImportingRow(ireva);
          stopProcessing = ireva.StopProcessing;

          if (!stopProcessing && (!ireva.SkipRow))
          {
            table.Rows.Add(dr);
          }
        }
      }
    }

    // produces a unique table name based on a seed
    public static string GetUniqueTableName(DataSet ds, string prefix, int seed)
    {
      string tableName = string.Empty;
      int i = seed;

      do
      {
        tableName = string.Format("{0}{1}", prefix, i);
        ++i;
      }
      while (ds.Tables.Contains(tableName));

      return tableName;
    }

    // produces a unique column name based on a seed
    public static string GetUniqueColumnName(DataTable table, string prefix, int seed)
    {
      string columnName = string.Empty;
      int i = seed;

      do
      {
        columnName = string.Format("{0}{1}", prefix, i);
        ++i;
      }
      while (table.Columns.Contains(columnName));

      return columnName;
    }

    public void LoadTable(TextReader reader, DataTable table)
    {
      this.LoadTable(reader, table, 0);
    }

    public void LoadTable(TextReader reader, DataTable table, int linesToSkip)
    {
      int lineNumber = 0;
      bool stopProcessing = false;
      string nextTableName = string.Empty;
      this.LoadTable(reader, table, null, null, false, false, linesToSkip, ref lineNumber, ref stopProcessing, out nextTableName);
    }

    /// <summary>
    /// BeginLoadData suspends notifications, index upkeep and constraints until EndLoadData.
    /// EndLoadData runs even after a failure and may then throw ConstraintException. AcceptChanges
    /// then marks the loaded rows Unchanged, including rows loaded before a failure.
    /// </summary>
    public void LoadTable(TextReader reader, DataTable table, int[] headerFieldsMapping, List<int> fieldsToExclude, bool detectTableNames, bool headersRead, int linesToSkip, ref int lineNumber, ref bool stopProcessing, out string nextTableName)
    {
      table.BeginLoadData();
      try
      {
        nextTableName = string.Empty;

        // The first line is read before skipping, so linesToSkip = 2 discards lines one and two
        // and starts at line three. Skipped lines are not counted in lineNumber.
        string line = reader.ReadLine();

        if (linesToSkip > 0)
        {
          for (int i = 0; i < linesToSkip; i++)
          {
            if (null == (line = reader.ReadLine()))
            {
              break;
            }
          }
        }

        try
        {
          if (line != null)
          {
            // When no header has been read, the first line is split as a header only to add
            // COLUMNn columns up to its field count, keeping a trailing empty field. The same line
            // is still imported as data afterwards.
            if (!headersRead)
            {
              string[] items = this.splitter.SplitLine(line, true);
              if ((items != null) && (table.Columns.Count < items.Length))
              {
                // we need to add columns
                // start adding at zero-based position of the next item index
                for (int i = table.Columns.Count; i < items.Length; i++)
                {
                  table.Columns.Add(CSVHelper.GetUniqueColumnName(table, "COLUMN", i + 1));
                }
              }
            }

            while (line != null && !stopProcessing)
            {
              // The section line is consumed here and its name handed back, so the caller goes on
              // to the next table without scanning. At end of input nextTableName is null or
              // empty, which ends the loop in FromCSVReader.
              if (detectTableNames)
              {
                nextTableName = ExtractTableName(line);
                if (nextTableName != null)
                {
                  // the next table starts here
                  break;
                }
              }

              lineNumber++;
              this.ImportLine(table, line, headerFieldsMapping, fieldsToExclude, ref stopProcessing);

              line = reader.ReadLine();
            }
          }
        }
        catch (ApplicationException ae)
        {
          string message = ae.Message;
          if ((ae.InnerException != null) && (ae.InnerException is FormatException))
          {
            message = string.Format("{0}{1}Line number: {2}", ae.Message, Environment.NewLine, lineNumber);
            throw new ApplicationException(message, ae.InnerException);
          }
          throw ae;
        }
      }
      finally
      {
        table.EndLoadData();
        table.AcceptChanges();
      }
    }

    /// <summary>
    /// Lines before the first section line are read and discarded. Returns null at end of input.
    /// </summary>
    public static string GetNextTableName(TextReader reader, ref int lineNumber)
    {
      string result = null;
      string line = String.Empty;

      while ((line = reader.ReadLine()) != null)
      {
        lineNumber++;

        result = ExtractTableName(line);
        if (result != null)
        {
          break;
        }
      }

      return result;
    }

    /// <summary>
    /// Constraints are turned off during the load so that tables related by foreign keys can arrive
    /// in any order. Turning them back on checks all rows and can throw ConstraintException.
    /// </summary>
    public void FromCSV(string csvString, DataSet dataset, bool detectTableNames, bool firstLineIsHeader)
    {
      bool enforceConstraints = dataset.EnforceConstraints;
      dataset.EnforceConstraints = false;

      try
      {
        try
        {
          using (TextReader reader = new CSVStringReader(csvString))
          {
            this.FromCSVReader(dataset, reader, detectTableNames, firstLineIsHeader);
          }
        }
        catch (Exception ex)
        {
          // On failure the flag is left false. Because dataset is null, the finally block skips
          // the restore, which would otherwise validate partial data and could throw in place of
          // the original exception.
          dataset = null;
          throw ex;
        }
      }
      finally
      {
        if (dataset != null)
        {
          dataset.EnforceConstraints = enforceConstraints;
        }
      }
    }

    /// <summary>
    /// Without section detection only one table is read. It is named TableN, with N one past the
    /// current table count or higher if that name is taken. LoadTable then returns an empty name
    /// and the loop ends.
    /// </summary>
    public void FromCSVReader(DataSet dataset, TextReader reader, bool detectTableNames, bool firstLineIsHeader)
    {
      bool stopProcessing = false;
      int lineNumber = 0;

      bool noSuchFile = true;

      string nextTableName = String.Empty;

      // initial call of GetNextTableName
      if (detectTableNames)
      {
        nextTableName = GetNextTableName(reader, ref lineNumber);
      }
      else
      {
        nextTableName = GetUniqueTableName(dataset, "Table", dataset.Tables.Count + 1);
      }

      while (!stopProcessing && !string.IsNullOrEmpty(nextTableName))
      {
        // Without a header, line is empty, so items ends up empty and every field is placed by
        // position.
        string line = firstLineIsHeader ? reader.ReadLine() : string.Empty;

        if (line != null)
        {
          string[] items = this.splitter.SplitLine(line);
          for (int i = 0; i < items.Length; i++)
          {
            // Header names are trimmed, but data fields are not.
            items[i] = items[i].Trim();
          }

          bool tableExists = dataset.Tables.Contains(nextTableName);
          // A table already in the dataset is appended to. A new table is added only after the
          // event and the column setup, so a skipped or stopped table leaves the dataset
          // unchanged.
          DataTable dataTable = tableExists ? dataset.Tables[nextTableName] : new DataTable(nextTableName);

          ImportingTableEventArgs itea = new ImportingTableEventArgs(dataTable, items);
          this.OnImportingTable(itea);
          stopProcessing = itea.StopProcessing;

          if (!stopProcessing)
          {
            if (itea.SkipTable)
            {
              // skip the current table reading from the CSV stream
              if (detectTableNames)
              {
                // With detection on, this scans to the next section and discards this table's
                // lines. Without detection, nothing more is read.
                nextTableName = GetNextTableName(reader, ref lineNumber);
              }
              else
              {
                nextTableName = String.Empty;
              }
            }
            else
            {
              List<int> fieldsToExclude = new List<int>();
              for (int i = 0; i < items.Length; i++)
              {
                // Excluded names get no new column. New columns are string unless InColumnTypes
                // names a type, and columns already in the table keep their type.
                bool exclude = itea.FieldsToExclude.Contains(items[i]);
                if (exclude)
                {
                  fieldsToExclude.Add(i);
                }
                else if (!dataTable.Columns.Contains(items[i]))
                {
                  Type inColumnType = typeof(string);

                  // override the default value from the InColumnTypes
                  if (itea.InColumnTypes.ContainsKey(items[i]))
                  {
                    inColumnType = itea.InColumnTypes[items[i]];
                  }
                  dataTable.Columns.Add(items[i], inColumnType);
                }
              }

              int[] headerFieldsMapping = this.GetColumnMappings(dataTable, items);

              // if the table is new we add it to the dataset
              if (!tableExists)
              {
                dataset.Tables.Add(dataTable);
              }

              // headersRead is firstLineIsHeader. When it is true the header line was already
              // consumed; otherwise the first data line also sizes the columns.
              this.LoadTable(reader, dataTable, headerFieldsMapping, fieldsToExclude, detectTableNames, firstLineIsHeader, 0, ref lineNumber, ref stopProcessing, out nextTableName);
            }
          }
        }
        else if (noSuchFile)
        {
          // A header line was expected but the input ended, for example when a section line is the
          // last line.
          throw new InvalidDataException("Data file is corrupted");
        }
      }
    }

    #endregion

    #region Event handling virtual functions

    /// <summary>
    /// With no subscribers the args keep their defaults, so nothing is skipped and processing goes
    /// on. The same holds for the other three events.
    /// </summary>
    protected virtual void OnExportingTable(ExportingTableEventArgs e)
    {
      if (this.ExportingTable != null)
      {
        this.ExportingTable(this, e);
      }
    }

    protected virtual void OnImportingTable(ImportingTableEventArgs e)
    {
      if (this.ImportingTable != null)
      {
        this.ImportingTable(this, e);
      }
    }

    protected virtual void OnExportingRow(ExportingRowEventArgs e)
    {
      if (this.ExportingRow != null)
      {
        this.ExportingRow(this, e);
      }
    }

    protected virtual void OnImportingRow(ImportingRowEventArgs e)
    {
      if (this.ImportingRow != null)
      {
        this.ImportingRow(this, e);
      }
    }

    #endregion
  }
}
