using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Data;

namespace Nordemex.MPP.Common.Import
{
	/// <summary>
	/// Generic CSV import of a file with a single header row.
	/// </summary>
	public class DelimitedFile : Excel2003
	{
		#region Variables, constructors and destructors

		protected Stream stream;
		protected bool rowNumberExceedsLimit; // signals that rowCount surpassed RowsToEvaluate
		protected int rowCount = -1;
		protected int maxRowLength = -1;

		internal DelimitedFile()
		{
		}

		#endregion Variables, constructors and destructors


		#region Properties

		public override ImportHelperBase.ImportCapabilities Capabilities
		{
			get
			{
				ImportHelperBase.ImportCapabilities result = base.Capabilities |
					ImportHelperBase.ImportCapabilities.FieldDelimiter |
					ImportHelperBase.ImportCapabilities.FileEncoding |
					ImportHelperBase.ImportCapabilities.StreamingEnum;
				// Once the scan stopped early at RowsToEvaluate, the file cannot be offered as
				// read whole.
				if (rowNumberExceedsLimit)
					result &= ~ImportHelperBase.ImportCapabilities.ReadWholeFile;
				else
					result |= ImportHelperBase.ImportCapabilities.ReadWholeFile;
				return result;
			}
		}

		#endregion Properties


		#region Public Methods
		internal override void LoadFile(string fileName)
		{
			DoLoadFile(fileName, true, false);
		}

		protected void DoLoadFile(string fileName, bool guessDelimiter, bool guessFieldWidths)
		{
			// The new file is opened before the old stream and dataset are released, so a failing
			// open leaves the previous file loaded.
			Stream tmpStream = File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
			this.DisposeStream();
			this.DisposeDataset();

			this.stream = tmpStream;
			this.rowCount = 0;
			this.maxRowLength = 0;
			var totalFieldWidth = 0;
			this.rowNumberExceedsLimit = false;
			List<string> dataRows = null;

			using (StreamReader streamReader = string.IsNullOrEmpty(this.FileEncoding)
				? new StreamReader(tmpStream, detectEncodingFromByteOrderMarks: true)
				: new StreamReader(tmpStream, System.Text.Encoding.GetEncoding(this.FileEncoding), detectEncodingFromByteOrderMarks: true))
			{
				this.FileName = fileName;
				string line = string.Empty;
				while ((line = streamReader.ReadLine()) != null)
				{
					// try to guess the delimiter
					if (guessDelimiter && line.TrimEnd().Length > 0)
					{
						guessDelimiter = false;
						// The search starts at index 1 and a hit must be beyond index 1, so a
						// delimiter in the first two characters is never taken; the first
						// non-blank line alone decides.
						int idx = line.IndexOfAny(",|\t".ToCharArray(), 1);
						if (idx > 1 && line[idx] != this.FieldDelimiter)
							this.FieldDelimiter = line[idx];
					}

					// note field widths
					if (guessFieldWidths
						&& this.rowCount < 25 && line.TrimEnd().Length > 0) // we don't ignore spaces - otherwise there is no difference between them and the rest memo fields
					{
						if (dataRows == null)
						{
							dataRows = new List<string>();
							string[] headers = line.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
							// A single header word gives no widths, so FieldWidths stays as it
							// was.
							if (headers.Length > 1) // must have at least 2 header columns if fixed width guesses are supposed to be valid... email address data files (without headers) cause data corruption otherwise
							{
								this.FieldWidths = new List<FixedWidthFile.FieldInfo>();
								int position = line.Length - line.TrimStart().Length;
								int prevPosition = 0;
								foreach(var h in headers)
								{
									// Widths include the spaces after each header. For "  ID
									// NAME" the first field runs from 0 to 6, width 6, and the
									// next starts there.
									int endPosition = (prevPosition == 0 ? position : prevPosition) + h.Length + 1; // after the last character
									while (endPosition < line.Length && line[endPosition] == ' ')
										endPosition++; // if it has more spaces, probably it is actually a start position of next column

									this.FieldWidths.Add(new FixedWidthFile.FieldInfo { Width = endPosition - prevPosition, Trim = StringUtils.TrimOptions.None });
									totalFieldWidth += endPosition - prevPosition;
									prevPosition = endPosition;
								}
							}
						}
						else
						{
							dataRows.Add(line);
						}
					}
					this.rowCount++;
					if (line.Length > this.maxRowLength)
					{
						this.maxRowLength = line.Length;
					}
					// rowCount is incremented first, so at most RowsToEvaluate + 1 lines are read.
					if (this.rowCount > RowsToEvaluate)
					{
						this.rowNumberExceedsLimit = true;
						break;
					}
				}

				// When no encoding was set, the one detected from the byte order mark, or the
				// reader default, is stored for later reads.
				if (string.IsNullOrEmpty(this.FileEncoding) && streamReader.CurrentEncoding != null)
				{
					this.FileEncoding = streamReader.CurrentEncoding.BodyName;
				}
			}
			// The last field is widened so that the longest line sampled fits, e.g. total 20 and
			// longest line 28 gives the last field 8 more.
			if (this.FieldWidths != null && this.FieldWidths.Count > 0 && this.maxRowLength > totalFieldWidth)
			{
				this.FieldWidths[this.FieldWidths.Count - 1].Width += (this.maxRowLength - totalFieldWidth);
				if (dataRows != null && dataRows.Count > 0)
				{
					var prevEnd = -1;
					var begin = 0;
					for (int i = 0; i < this.FieldWidths.Count; i++)
					{
						var fw = this.FieldWidths[i];
						// A width below 1 stops the trimming guess; fields checked so far keep
						// their new Trim values.
						if (fw.Width < 1)
						{
							// This shouldn't happen, but let's play it safe and do not attempt to make sense out of the guessed widths
							return;
						}
						var noRowWithStartingSpace = true;
						var noRowWithEndingSpace = true;

						prevEnd = prevEnd + fw.Width;
						foreach (var row in dataRows)
						{
							if (row.Length > begin)
							{
								var column = row.Substring(begin, Math.Min(fw.Width, row.Length - begin));
								// Blank cells are ignored because they cannot show whether the
								// field is padded.
								if (column.TrimEnd().Length > 0) // don't do anything if only space is present - memo fields
								{
									if (column[0] == ' ')
										noRowWithStartingSpace = false;
									// A trailing space counts only when the cell fills the whole
									// width, so short last cells do not vote.
									if (column.Length == fw.Width && column[column.Length - 1] == ' ')
										noRowWithEndingSpace = false;
								}
							}
						}
						// NOTE: we cannot tell if empty values - only spaces - are all space-filled or not
						if (noRowWithStartingSpace && !noRowWithEndingSpace)
							fw.Trim = StringUtils.TrimOptions.Trailing;
						if (!noRowWithStartingSpace)
						{
							if (noRowWithEndingSpace)
								fw.Trim = StringUtils.TrimOptions.Leading;
						}
						if (!noRowWithStartingSpace && !noRowWithEndingSpace)
						{
							fw.Trim = StringUtils.TrimOptions.Both;
						}

						begin = prevEnd + 1;
					}
				}
			}
		}

		// I need to implement this due to the abstract design, but I can't know ahead with CSV files
		public override Dictionary<int, string> PageNames
		{
			get
			{
				var result = new Dictionary<int, string>();
				result[1] = "Default";
				return result;
			}
		}

		public override object GetPage(int pageIndex)
		{
			return this.GetTable(pageIndex);
		}

		protected virtual void UpdateDataset(int startRow)
		{
			DataSet ds = null;
			this.UpdateDataset(disposeDataset: true, addUID: true, startRow: startRow, maxRows: 0, dsParam: out ds);
		}

		/// <summary>
		/// Rereads the file from the start; startRow is not used here. At least 1000 rows are
		/// loaded and maxRows only raises that limit.
		/// </summary>
		protected virtual void UpdateDataset(bool disposeDataset, bool addUID, int startRow, int maxRows, out DataSet dsParam)
		{
			dsParam = null;
			using (Stream tmpStream = File.Open(this.FileName, FileMode.Open, FileAccess.Read, FileShare.Read))
			using (CSVStreamReader reader = string.IsNullOrEmpty(this.FileEncoding)
				? new CSVStreamReader(tmpStream, detectEncodingFromByteOrderMarks: true)
				: new CSVStreamReader(tmpStream, System.Text.Encoding.GetEncoding(this.FileEncoding), detectEncodingFromByteOrderMarks: true))
			{
				int rowsRead = 0;
				CSVHelper helper = new CSVHelper();
				helper.Separator = this.FieldDelimiter;
				DataTable dt = new DataTable();

				rowsRead = 0;
				helper.ImportingRow += delegate(object sender, CSVHelper.ImportingRowEventArgs e)
									   {
										   rowsRead++;
										   // StopProcessing is set once the counter passes the
										   // limit, so one more row than the limit is counted.
										   e.StopProcessing = rowsRead > Math.Max(maxRows, 1000); // we don't need more than 1000 rows, apparently - but maybe the caller wants even less: it's important when dealing with not well formatted CSV files
									   };

				helper.LoadTable(reader, dt, 0);

				// With disposeDataset false the shared dataset is left untouched and the caller
				// owns the new one.
				if (disposeDataset)
				{
					this.DisposeDataset();
					this.ds = new DataSet();
					this.ds.Tables.Add(dt);
					dsParam = this.ds;
				}
				else
				{
					dsParam = new DataSet();
					dsParam.Tables.Add(dt);
				}

				if (addUID)
					this.AddUIDColumn(dsParam);
			}
		}

		public override void GetPageRange(int worksheetIndex, int startRow, out int minRow, out int minColumn, out int maxRow, out int maxColumn)
		{
			// let's get the whole file only up to the first 1000 rows
			this.UpdateDataset(startRow);
			DataTable dt = this.GetTable(worksheetIndex);
			minColumn = 1;
			minRow = 1;
			// One column is left out of the count.
			maxColumn = dt.Columns.Count - 1; // -1 because of Skip
			// When the scan stopped early the true row count is unknown, so int.MaxValue is
			// reported.
			maxRow = rowNumberExceedsLimit
					? int.MaxValue
					: dt.Rows.Count;
		}

		public override List<SchemaEntities.ColumnInfo> GetColumnsData(int worksheetIndex, DatabaseUtils.DataProviderType providerType, int startRow, int startColumn, int endRow, int endColumn, bool firstRowIsHeader, bool allVarchars)
		{
			this.UpdateDataset(startRow);
			return base.GetColumnsData(worksheetIndex, providerType, startRow, startColumn, endRow, endColumn, firstRowIsHeader, allVarchars);
		}

		public override IEnumerable<List<object>> GetEnumerator(int worksheetIndex, int startRow, int startColumn, int endRow, Stream documentStream, long streamSize)
		{
			DataSet ds = null;
			// Only a small dataset is read here so its table can serve as the schema for
			// streaming.
			this.UpdateDataset(disposeDataset: false, addUID: false, startRow: startRow, maxRows: 1, dsParam: out ds);
			CSVEnumerable result = new CSVEnumerable(this.FileName, ds.Tables[0], startRow, startColumn, endRow, this.FieldDelimiter, documentStream, streamSize, this.FileEncoding);

			return result;
		}

		#endregion Public Methods

		#region Private Methods

		protected void DisposeStream()
		{
			if (this.stream != null)
			{
				// The field is cleared before disposing so a second call does nothing.
				IDisposable tmpStream = this.stream;
				this.stream = null;
				tmpStream.Dispose();
			}
		}

		public override void Dispose()
		{
			this.DisposeStream();
			base.Dispose();
		}

		#endregion Private Methods
	}
}
