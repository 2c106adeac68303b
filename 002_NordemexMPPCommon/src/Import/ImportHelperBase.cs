/*
 * Opens a data file (Excel workbook, delimited text, fixed-width text or archive) through a
 * concrete subclass and turns the rows of a chosen page into delimited text lines. OpenDocument
 * picks the subclass from the FileKind, calls LoadFile and then sets FileName. Subclasses supply
 * page names, ranges, column inference, preview and a row enumerator. EnumerateCSV and ExportCSV
 * drive that enumerator: first ProcessHeaders sorts column positions into date, datetime, integer
 * and float lists, then FormatCSVLine writes each row using those lists. Paths registered in
 * tempFiles are deleted on Dispose.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Linq;
using static Nordemex.MPP.Common.SchemaEntities;
using System.Text;

namespace Nordemex.MPP.Common.Import
{
	public abstract class ImportHelperBase : IDisposable
	{
		public const int RowsToEvaluate = 1000;
		public const char DefaultFieldDelimiter = ',';
		/// <summary>
		/// Backs FieldDelimiter; EnumerateCSV and ExportCSV take their own fieldDelimiter
		/// parameter, which hides this field inside those methods.
		/// </summary>
		protected char fieldDelimiter = ',';
		/// <summary>
		/// Stays null until assigned through FieldWidths.
		/// </summary>
		protected List<FixedWidthFile.FieldInfo> fieldWidths;

	    public delegate void EnumerateCSVDelegate(object sender, EnumerateCSVEventArgs e);

	    /// <summary>
	    /// EnumerateCSV creates one instance and overwrites its properties for every row, so a
	    /// handler that keeps the object will see later rows' values.
	    /// </summary>
	    public class EnumerateCSVEventArgs : EventArgs
	    {
	        public string Line { get; internal set; }
	        public List<object> Values { get; internal set; }
	        public long LineNumber { get; internal set; }

            /// <summary>
            /// Lets EnumerateCSV create one empty instance up front and fill it per row instead of
            /// allocating one per row.
            /// </summary>
            internal EnumerateCSVEventArgs(){}

	        public EnumerateCSVEventArgs(string line, List<object> values, long lineNumber)
	        {
	            Line = line;
	            Values = values;
	            LineNumber = lineNumber;
	        }
	    }
        public enum FileKind
        {
            Unknown = 0,
            Excel = 1,
            CSV = 2,
            FixedWidth = 3,
            Archive = 4
        }

        /// <summary>
        /// Each member is a distinct bit, so capabilities combine with | and are tested together by
        /// HasCapabilities.
        /// </summary>
        [Flags]
        public enum ImportCapabilities : long
        {
            None = 0L,
            ReadWholeFile = 1L << 0,
            SupportMultiTable = 1L << 1,
            FieldDelimiter = 1L << 2,
            FieldWidths = 1L << 3,
            MultiSource = 1L << 4,
            StreamingEnum = 1L << 5,
            FileEncoding = 1L << 6
        }

        /// <summary>
        /// True only when every requested bit is set: with Capabilities =
        /// FieldDelimiter|FileEncoding (4|64 = 68) and caps = FieldDelimiter|FieldWidths (4|8 =
        /// 12), 68 &amp; 12 = 4, which is not 12, so false. Asking for None always returns true.
        /// </summary>
        public bool HasCapabilities(ImportCapabilities caps)
        {
            return (Capabilities & caps) == caps;
        }

        /// <summary>
        /// Throws ApplicationException when no helper could be created; FileName is assigned only
        /// after LoadFile returns, so it is still unset while LoadFile runs.
        /// </summary>
        public static ImportHelperBase OpenDocument(string fileName, FileKind inputKind)
	    {
	        var errors = new StringBuilder();
	        ImportHelperBase importHelper = null;
            switch (inputKind)
            {
                case FileKind.Excel:
                    // On failure the half-built helper is disposed and cleared so the Excel 2003
                    // attempt starts fresh; if both attempts fail, break leaves importHelper null
                    // and the throw below reports both messages.
                    try
                    {
                        importHelper = new Excel2007();
                        importHelper.LoadFile(fileName);
                        importHelper.FileName = fileName;
                        return importHelper;
                    }
                    catch(Exception ex)
                    {
                        Utilities.Log.error(ex);
                        errors.AppendFormat("Attempt to open a file as an Excel 2007 file failed: {0}", ex.Message).AppendLine();
                        Utilities.SafeDispose(importHelper, false);
                        importHelper = null;
                    }
                    try
                    {
                        importHelper = new Excel2003();
                        importHelper.LoadFile(fileName);
                        importHelper.FileName = fileName;
                        return importHelper;
                    }
                    catch (Exception ex)
                    {
                        Utilities.Log.error(ex);
                        errors.AppendFormat("Attempt to open a file as an Excel 2003 file failed: {0}", ex.Message).AppendLine();
                        Utilities.SafeDispose(importHelper, false);
                        importHelper = null;
                    }
                    break;
                // These helpers are only constructed here; LoadFile runs after the switch, so its
                // exceptions for these kinds propagate directly and are neither logged nor added
                // to errors.
                case FileKind.CSV:
                    importHelper = new DelimitedFile();
                    break;
                case FileKind.FixedWidth:
                    importHelper = new FixedFile();
                    break;
                case FileKind.Archive:
                    importHelper = new CompressedContainer();
                    break;
                default:
                    // Leaves importHelper null, so this message becomes the exception text below.
                    errors.AppendFormat("{0} input type is not supported at the moment", inputKind);
                    break;
            }
	        
            if (importHelper != null)
            {
                importHelper.LoadFile(fileName);
                importHelper.FileName = fileName;
            }
            else
            {
                // The message holds one line per failed attempt collected above.
                throw new ApplicationException(errors.TrimEnd().ToString());
            }
            return importHelper;
	    }

	    /// <summary>
	    /// Each bound is a strict less-than: 100 gives TINYINT on SQL Server, BYTEINT on Netezza or
	    /// Teradata and SMALLINT elsewhere; exactly 127 fails the first test and gives SMALLINT;
	    /// 40000 gives INT on SQL Server or MySQL and INTEGER elsewhere; Int32.MaxValue or more
	    /// gives BIGINT.
	    /// </summary>
	    protected string GetIntegralDataType(double maxValue, DatabaseUtils.DataProviderType providerType)
		{
			if (maxValue < sbyte.MaxValue)
				if (DatabaseUtils.IsSqlServer(providerType))
					return "TINYINT";
				else if (DatabaseUtils.IsNetezza(providerType) || DatabaseUtils.IsTeradata(providerType))
					return "BYTEINT";
				else
					return "SMALLINT";
			else if (maxValue < short.MaxValue)
				return "SMALLINT";
			else if (maxValue < Int32.MaxValue)
				if (DatabaseUtils.IsSqlServer(providerType) || DatabaseUtils.IsMySql(providerType))
					return "INT";
				else
					return "INTEGER";
			else
				return "BIGINT";
		}

		protected string GetTimestampDataType(DatabaseUtils.DataProviderType providerType)
		{
			if (DatabaseUtils.IsSqlServer(providerType))
				return "DATETIME";

			return "TIMESTAMP";
		}

        string fileName;
        /// <summary>
        /// The setter is internal so that OpenDocument sets it once loading has succeeded.
        /// </summary>
        public virtual string FileName
        {
            get { return fileName; }
            internal set { fileName = value; }
        }

        /// <summary>
        /// Defaults to the system temp path; GetTempFileName redirects temp file names here when it
        /// differs.
        /// </summary>
        public string TempFolder { get; set; }

		string fileEncoding;
		public virtual string FileEncoding
		{
			get { return fileEncoding; }
			set { fileEncoding = value; }
		}

        /// <summary>
        /// Paths subclasses register for deletion; Dispose removes each one.
        /// </summary>
        protected List<string> tempFiles = new List<string>();

	    protected ImportHelperBase()
	    {
            TempFolder = Path.GetTempPath();
	    }
		
		/// <summary>
		/// The base reports no capabilities, so HasCapabilities fails for any non-None request
		/// unless a subclass overrides this.
		/// </summary>
		public virtual ImportCapabilities Capabilities
		{ get { return ImportCapabilities.None; } }

		public abstract Dictionary<int, string> PageNames { get; }

		public abstract object GetPage(int pageIndex);
		public abstract void GetPageRange(int tableIndex, int startRow, out int minRow, out int minColumn, out int maxRow, out int maxColumn);
		public abstract List<ColumnInfo> GetColumnsData(int pageIndex, DatabaseUtils.DataProviderType providerType, int startRow, int startColumn, int endRow, int endColumn, bool firstRowIsHeader, bool allVarchars);
		public abstract List<List<object>> GetPreviewData(int pageIndex, int startRow, int startColumn, int endRow, int endColumn);
		/// <summary>
		/// FormatCSVLine and IsRowAllNulls read each yielded row at AttNumber - 1, so every row
		/// must be at least as long as the largest AttNumber in the column list.
		/// </summary>
		public abstract IEnumerable<List<object>> GetEnumerator(int pageIndex, int startRow, int startColumn, int endRow, Stream documentStream, long streamSize);
		
		/// <summary>
		/// Gets a list of data sources in the file. Can be null
		/// </summary>
		public virtual List<string> DataSourceNames { get { return null; } }
		/// <summary>
		/// Opens and validates the document
		/// </summary>
		/// <param name="fileName">filename</param>
		internal abstract void LoadFile(string fileName);

		string sourceName;
		/// <summary>
		/// Specify which DataSource to load
		/// </summary>
		public virtual string SourceName
		{
			get { return sourceName; }
			set { sourceName = value; }
		}

	    /// <summary>
	    /// Deletion is silent per file; the list is not cleared, so a second Dispose attempts the
	    /// same deletes again.
	    /// </summary>
	    public virtual void Dispose()
	    {
	    	foreach (string str in tempFiles)
	        {
	            FileUtils.DeleteFileSilent(str);
	        }
	    }
		
		public virtual char FieldDelimiter
		{
			get { return fieldDelimiter; }
			set { fieldDelimiter = value; }
		}

		public virtual List<FixedWidthFile.FieldInfo> FieldWidths
		{
			get { return fieldWidths; }
			set { fieldWidths = value; }
		}

		/// <summary>
		/// Path.GetTempFileName creates an empty file in the system temp folder; when TempFolder
		/// names another folder (compared case-insensitively) only a path with the same file name
		/// under TempFolder is returned, and nothing is created there by this method. The returned
		/// path is not added to tempFiles.
		/// </summary>
		protected string GetTempFileName()
		{
			string tempFile = Path.GetTempFileName();
			if (!string.IsNullOrEmpty(TempFolder) && string.Compare(TempFolder, Path.GetDirectoryName(tempFile), true) != 0)
				return Path.Combine(TempFolder, Path.GetFileName(tempFile));

			return tempFile;
		}

		#region CSV Enumeration

		/// <summary>
		/// Same formatting as ExportCSV, but each formatted line is passed to rowAvailableDelegate
		/// instead of written, and no header line is produced. rowAvailableDelegate is invoked
		/// without a null check, so it must be supplied.
		/// </summary>
		public void EnumerateCSV(
			// Source information
			int pageIndex,
			List<ColumnInfo> columns,
			int startRow,
			int startColumn,
			int endRow,			
			//Delimiter info
			char fieldDelimiter,
			// CSV Info
			string nullValue,
            bool ignoreEmptyLines,
            char escapeChar,
            // The rest..
			DatabaseUtils.DataProviderType providerType,
			Stream documentStream,
			long streamSize,
			StatusDelegate statusDelegate,
            ImportHelperBase.EnumerateCSVDelegate rowAvailableDelegate,
			// output
			out long rowsWritten)
		{
			List<int> dateIndexes = new List<int>();
			List<int> dateTimeIndexes = new List<int>();
			List<int> intIndexes = new List<int>();
			List<int> floatIndexes = new List<int>();
			rowsWritten = 0;

			// A null writer with addHeaders false makes ProcessHeaders only fill the four index
			// lists.
			ProcessHeaders(null, columns, fieldDelimiter, false, escapeChar, providerType, dateIndexes, dateTimeIndexes, intIndexes, floatIndexes);

			// Determine whether we need to check for nonstandard datetime format
			bool quoteDates = (fieldDelimiter == '-' || char.IsDigit(fieldDelimiter));
			// Date text "yyyy-MM-dd" contains '-' and digits, so a delimiter of '-' or a digit
			// would split it; datetime text also contains ':', ' ' and '.', so those delimiters
			// additionally force quotes around datetimes.
			bool quoteDateTimes = (quoteDates || fieldDelimiter == ':' || fieldDelimiter == ' ' || fieldDelimiter == '.');

			IEnumerable<List<object>> enumerator = GetEnumerator(pageIndex, startRow, startColumn, endRow, documentStream, streamSize);

			// Progress reporting works only when the enumerator implements IStatusProvider;
			// otherwise statusDelegate is ignored.
			if (statusDelegate != null && enumerator is IStatusProvider)
				(enumerator as IStatusProvider).StatusChanged += statusDelegate;

            var eventArgs = new EnumerateCSVEventArgs();
			using (StringWriter writer = new StringWriter())
			{				
				foreach (List<object> values in enumerator)
				{
					// Clears the shared buffer so eventArgs.Line holds only the current row.
					writer.GetStringBuilder().Remove(0, writer.GetStringBuilder().Length);
					bool writeLine = true;
                   
                    if (ignoreEmptyLines)
                    {
                        // Skipped rows are not counted, so LineNumber is the 1-based count of
                        // lines delivered, not the source row number.
                        writeLine = !IsRowAllNulls(columns, values);
                    }

                    if (writeLine)
                    {
                        FormatCSVLine(writer, values, columns, escapeChar, dateIndexes, dateTimeIndexes, intIndexes, floatIndexes, fieldDelimiter, nullValue, quoteDates, quoteDateTimes);
                        eventArgs.Line = writer.ToString();
                        eventArgs.Values = values;
                        eventArgs.LineNumber = rowsWritten + 1;
                        rowAvailableDelegate(this, eventArgs);
						rowsWritten++;
                    }

				}
			}

		}
		#endregion

		#region Formatting and CSV export functions

		/// <summary>
		/// A line ending is written before each row except the first row when there are no headers:
		/// with headers and two rows the output is header, ending, row1, ending, row2, and no
		/// ending follows the last row.
		/// </summary>
		public void ExportCSV(
			// Source information
			int pageIndex, 
			TextWriter writer,
			List<ColumnInfo> columns, 
			int startRow, 
			int startColumn, 
			int endRow,
            // Delimiter info
            char fieldDelimiter,
			// CSV Info
			string nullValue,
			bool addHeaders,
			bool ignoreEmptyLines,
			string lineEndings,
            char escapeChar,
			// The rest..
			DatabaseUtils.DataProviderType providerType,
			Stream documentStream,
			long streamSize,
			StatusDelegate statusDelegate,
			// output
			out long rowsWritten)
		{
			List<int> dateIndexes = new List<int>();
			List<int> dateTimeIndexes = new List<int>();
			List<int> intIndexes = new List<int>();
			List<int> floatIndexes = new List<int>();
			rowsWritten = 0;

			// Writes the header line directly to writer when addHeaders is set, so headers come
			// before any row.
			ProcessHeaders(writer, columns, fieldDelimiter, addHeaders, escapeChar, providerType, dateIndexes, dateTimeIndexes, intIndexes, floatIndexes);

			// Determine whether we need to check for nonstandard datetime format
			bool quoteDates = (fieldDelimiter == '-' || char.IsDigit(fieldDelimiter));
			bool quoteDateTimes = (quoteDates || fieldDelimiter == ':' || fieldDelimiter == ' ' || fieldDelimiter == '.');

			IEnumerable<List<object>> enumerator = GetEnumerator(pageIndex, startRow, startColumn, endRow, documentStream, streamSize);

			if (statusDelegate != null && enumerator is IStatusProvider)
				(enumerator as IStatusProvider).StatusChanged += statusDelegate;

			foreach (List<object> values in enumerator)
			{
				bool writeLine = true;

				if (ignoreEmptyLines)
				{
					writeLine = !IsRowAllNulls(columns, values);
				}

				if (writeLine)
				{
					// rowsWritten counts only data rows, so the header alone decides whether the
					// first row needs a leading line ending.
					if (rowsWritten > 0 || addHeaders)
						writer.Write(lineEndings);
                    
					FormatCSVLine(writer, values, columns, escapeChar, dateIndexes, dateTimeIndexes, intIndexes, floatIndexes, fieldDelimiter, nullValue, quoteDates, quoteDateTimes);
					rowsWritten++;
				}
			}
		}

		/// <summary>
		/// Digits before the point in the number's invariant string form; 3 for 123.45.
		/// </summary>
		protected static int IntegralDigits(object value)
		{
			// A minus sign counts as a digit here: "-12.5" gives 3. Values printed in exponent
			// form have no point, so "1E+20" gives 5.
			string text = Convert.ToDouble(value).ToString(CultureInfo.InvariantCulture);
			int point = text.IndexOf('.');
			return point < 0 ? text.Length : point;
		}

		/// <summary>
		/// Digits after the point in the number's invariant string form; 2 for 123.45.
		/// </summary>
		protected static int FractionDigits(object value)
		{
			// Exponent forms have no point and give 0, e.g. 0.00001 prints as "1E-05".
			string text = Convert.ToDouble(value).ToString(CultureInfo.InvariantCulture);
			int point = text.IndexOf('.');
			return point < 0 ? 0 : text.Length - point - 1;
		}

		/// <summary>
		/// Checks only the positions the columns refer to (AttNumber - 1), stopping at the first
		/// non-empty value; an empty column list returns true.
		/// </summary>
		public static bool IsRowAllNulls(List<ColumnInfo> columns, List<object> values)
		{
			bool isNull = true;
			for (int column = 0; column < columns.Count; column++)
			{
				ColumnInfo ci = columns[column];
				object val = values[ci.AttNumber - 1];
				if (!StringUtils.IsNullOrEmptyString(val))
				{
					isNull = false;
					break;
				}
			}
			return (isNull);
		}

        /// <summary>
        /// Checks the first columnsToCheck entries; 0 returns true.
        /// </summary>
        public static bool IsRowAllNulls(object[] values, int columnsToCheck)
        {
            bool isNull = true;
            for (int column = 0; column < columnsToCheck; column++)
            {
                if (!StringUtils.IsNullOrEmptyString(values[column]))
                {
                    isNull = false;
                    break;
                }
            }
            return (isNull);
        }

		#region Formatting code
        /// <summary>
        /// Output order follows the columns list while values are fetched by 1-based AttNumber; the
        /// index lists hold positions in columns, not AttNumbers, so they must come from
        /// ProcessHeaders run on the same list. Null or DBNull values write nullValue unquoted.
        /// </summary>
        public static void FormatCSVLine(TextWriter writer, List<object> values, List<ColumnInfo> columns, char escapeChar, 
			List<int> dateIndexes, List<int> dateTimeIndexes, List<int> intIndexes, List<int> floatIndexes,
			char fieldDelimiter, string nullValue, bool quoteDates, bool quoteDateTimes)
		{
            // With escapeChar '\' these are "\" plus newline, "\" and "\\": the escape character
            // is doubled and a newline gets the escape character in front of it.
            string reservedCharacterNewLineEscaped = string.Format("{0}\n", escapeChar);
		    string reservedCharacter = string.Format("{0}", escapeChar);
            string reservedCharacterEscaped = string.Format("{0}{0}", escapeChar);

			for (int column = 0; column < columns.Count; column++)
			{
				ColumnInfo ci = columns[column];

				if (column > 0)
					writer.Write(fieldDelimiter);

				object objVal = values[ci.AttNumber - 1];
				if (objVal == null || objVal == DBNull.Value)
				{
					writer.Write(nullValue);
					continue;
				}

				// based on the original column type
				if (dateIndexes.Contains(column))
				{
					if (quoteDates)
						writer.Write("\"");
					
					// Dates are written out directly, with double-quotes
					// in case the "delimiter" character is not standard.

					DateTime dte = Convert.ToDateTime(objVal);
					// Only an escape character that can occur in this text is doubled: with '-'
					// each hyphen becomes "--", with a digit each occurrence of that digit is
					// doubled; '\0' disables escaping.
					string temp = dte.ToString("yyyy-MM-dd");
					// Escape only characters that may appear in a date
					switch (escapeChar)
					{
                        case '\0':
                            // Do nothing
                            break;
						case '-':
                            temp = temp.Replace(reservedCharacter, reservedCharacterEscaped);
							break;
						default:
							if (char.IsNumber(escapeChar))
	                            temp = temp.Replace(reservedCharacter, reservedCharacterEscaped);
							break;
					}
					writer.Write(temp);

					if (quoteDates)
						writer.Write("\"");
				}
				else if (intIndexes.Contains(column))
				{
                    // No quoting for integral types - they do not need it.
					writer.Write(objVal);
				}
				else if (floatIndexes.Contains(column))
				{
					/* if delimiter is a comma it is always quoted
					 * if delimiter is a period - we quote fp to prevent misinterpretation as a different column */
					if (fieldDelimiter == '.')
						writer.Write("\"");
					
					// ToString uses the current culture, so a comma decimal separator is turned
					// into a point, e.g. "3,5" becomes "3.5".
					string temp = objVal.ToString().Replace(',', '.');
					switch (escapeChar)
					{
						case '\0':
							// Do nothing
                            break;
						case '.':
                            temp = temp.Replace(reservedCharacter, reservedCharacterEscaped);
							break;
						default:
							if (char.IsNumber(escapeChar))
	                            temp = temp.Replace(reservedCharacter, reservedCharacterEscaped);
							break;
					}
					writer.Write(temp);
					
					if (fieldDelimiter == '.')
						writer.Write("\"");
				}
				else if (dateTimeIndexes.Contains(column))
				{
					/* if delimiter is a single quote (or generally a non-numeric character), we do not quote dates.
					 * otherwise we have to quote it, since the delimiter character may be a part of a date. */
					if (quoteDateTimes)
						writer.Write("\"");

					// Six fractional-second digits are always written, even when they are all
					// zero.
					string temp = Convert.ToDateTime(objVal).ToString("yyyy-MM-dd HH:mm:ss.ffffff");
					switch (escapeChar)
					{
                        case '\0':
                            // Do nothing
                            break;
						// These separators appear in the datetime text, so an escape character
						// equal to one of them is doubled.
						case '.':	// Non-standard escape value - Section separator	
						case '-':
						case ':':
						case ' ':
                            temp = temp.Replace(reservedCharacter, reservedCharacterEscaped);
							break;
						default:
							if (char.IsNumber(escapeChar))
	                            temp = temp.Replace(reservedCharacter, reservedCharacterEscaped);
							break;
					}
					writer.Write(temp);
					
					if (quoteDateTimes)
						writer.Write("\"");
				}
				else if (objVal is bool)
				{
					// Booleans become 1 or 0 so they load into numeric columns.
					writer.Write(((bool)objVal) ? "1" : "0");
				}
				else
				{
					// The remainder we treat as strings, quoting and escaping as necessary.
					string temp = CSVHelper.GetWriteableValue(objVal, fieldDelimiter);
					if (escapeChar != '\0')
					{
					    // Doubling the escape character first keeps the escape characters added
					    // before newlines from being doubled again.
					    temp = temp.Replace(reservedCharacter, reservedCharacterEscaped)
					        .Replace("\n", reservedCharacterNewLineEscaped);
					}
					writer.Write(temp);
				}
			}
		}

		/// <summary>
		/// Columns whose temporal type is named DATE (case-insensitive) go to dateIndexes, other
		/// temporal types to dateTimeIndexes, integral numerics to intIndexes, other numerics to
		/// floatIndexes; all other columns stay unlisted and are formatted as strings or booleans.
		/// The lists are appended to, never cleared, so callers pass fresh lists.
		/// </summary>
		public static void ProcessHeaders(TextWriter writer, List<ColumnInfo> columns, char fieldDelimiter, bool addHeaders, 
				char escapeChar, DatabaseUtils.DataProviderType providerType,
				List<int> dateIndexes, List<int> dateTimeIndexes, List<int> intIndexes, List<int> floatIndexes)
		{
            for (int column = 0; column < columns.Count; column++)
            {
                ColumnInfo ci = columns[column];

                if (DataTypesHelper.IsTemporalType(ci.Type, providerType))
                    if (string.Compare(ci.Type, "DATE", true) == 0)
                        dateIndexes.Add(column);
                    else
                        dateTimeIndexes.Add(column);
                else if (DataTypesHelper.IsNumericType(ci.Type))
                    if (DataTypesHelper.IsIntegralType(ci.Type))
                        intIndexes.Add(column);
                    else
                        floatIndexes.Add(column);

				// Header names only get newlines escaped; unlike data strings, the escape
				// character itself is not doubled here.
				if (addHeaders && writer != null)
				{
					// In this case we'll just put headers in so it's obvious which column is which when looking at the flat file.						
					string reservedCharacterNewLineEscaped = string.Format("{0}\n", escapeChar);

					if (column > 0)
						writer.Write(fieldDelimiter);
					string temp = CSVHelper.GetWriteableValue(ci.Name, fieldDelimiter);				
					if (escapeChar != '\0')
					{
						temp = temp.Replace("\n", reservedCharacterNewLineEscaped);
					}
					writer.Write(temp);
				}
            }
		}

		#endregion

		#endregion

    }
}
