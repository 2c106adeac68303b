/*
 * Streams a delimited text file as rows of values, reading and parsing one line at a time. Each
 * enumeration opens the file or takes the supplied stream, skips lines before startRow, and hands
 * each non-empty line to a CSVHelper that parses it against the schema table. Its ImportingRow
 * handler copies the columns from startColumn on into lastReadRow, which is then yielded. Progress
 * is derived from the stream position, and Finished is raised when enumeration stops.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;

namespace Nordemex.MPP.Common.Import
{
    public class CSVEnumerable : IEnumerable<List<object>>, INotifyOnEnumerated, IStatusProvider
    {
        #region Variables, constructors and destructors

        public event EventHandler Finished;
        public event StatusDelegate StatusChanged;

		protected string fileName;
		protected DataTable schemaTable;
        protected int startRow = -1;
        protected int endRow = -1;
        protected int startColumn = -1;
        protected char fieldDelimiter = ',';
		protected Stream documentStream;
		protected long streamSize;
        /// <summary>
        /// The same list instance is cleared, refilled and yielded for every row, so a consumer
        /// that keeps a row must copy it before moving on.
        /// </summary>
        protected List<object> lastReadRow = new List<object>();
        protected int lastProgress = -1; // we don't want to fire too many events, let's fire it only once per percentage

        private long currentRowNumber;
        protected string fileEncoding = string.Empty;

        public CSVEnumerable(string fileName, DataTable schemaTable, int startRow, int startColumn, int endRow, char fieldDelimiter, Stream documentStream, long streamSize, string fileEncoding)
        {
            this.fileName = fileName;
            this.schemaTable = schemaTable;
            this.startRow = startRow;
            this.startColumn = startColumn;
            this.endRow = endRow;
            this.fieldDelimiter = fieldDelimiter;
            this.documentStream = documentStream;
			this.streamSize = streamSize;
			this.fileEncoding = fileEncoding;
		}

        #endregion Variables, constructors and destructors

        #region IEnumerable<List<object>> Members

        /// <summary>
        /// As an iterator, nothing here runs until the first MoveNext; the finally block raises
        /// Finished when the loop ends, when endRow is passed, or when a started enumerator is
        /// disposed.
        /// </summary>
        private IEnumerator<List<object>> CreateEnumerator()
        {
            try
            {
                // A supplied stream and a file opened here are both disposed by this using when
                // enumeration ends.
                using (Stream stream = (this.documentStream == null ? File.Open(this.fileName, FileMode.Open, FileAccess.Read, FileShare.Read) : this.documentStream))
                using (CSVStreamReader reader = string.IsNullOrEmpty(this.fileEncoding)
                    ? new CSVStreamReader(stream, detectEncodingFromByteOrderMarks: true)
                    : new CSVStreamReader(stream, System.Text.Encoding.GetEncoding(this.fileEncoding), detectEncodingFromByteOrderMarks: true))
                {
                    int rowNumber = 1;

                    CSVHelper helper = new CSVHelper();
                    helper.Separator = this.fieldDelimiter;
                    // startColumn is 1-based: with 5 schema columns and startColumn 2, 4 values
                    // are copied, from item index 1 to 4.
                    int elementsToCopy = this.schemaTable.Columns.Count - this.startColumn + 1;
                    helper.ImportingRow += delegate(object sender, CSVHelper.ImportingRowEventArgs e)
                    {
                        rowNumber++;
                        // The row is marked skipped and its values are copied into lastReadRow
                        // instead.
                        e.SkipRow = true;
                        this.lastReadRow.Clear();
                        object[] ar = new object[elementsToCopy];
                        Array.Copy(e.Row.ItemArray, this.startColumn - 1, ar, 0, elementsToCopy);
                        this.lastReadRow.AddRange(ar);
                    };

                    long previousPosition = 0;
                    // A negative streamSize means the size is unknown, so the stream's own length
                    // is used when it is greater than zero.
                    if (this.streamSize < 0 && stream.Length > 0)
                        this.streamSize = stream.Length;

                    string line = string.Empty;
                    // Raw lines are dropped here, empty ones included: with startRow 3, two lines
                    // are read and discarded.
                    while (rowNumber < this.startRow && (line = reader.ReadLine()) != null)
                    {
                        rowNumber++;
                    }

                    while ((line = reader.ReadLine()) != null)
                    {
                        if (this.StatusChanged != null)
                        {
                            long position = stream.Position;
                            // previousPosition stays 0, so this is position * 100 / streamSize:
                            // 500 bytes into 2000 gives 25.
                            int progress = (int)(this.streamSize > previousPosition ? (position - previousPosition) * 100 / (this.streamSize - previousPosition) : 0);
                            progress = Math.Max(Math.Min(progress, 100), 0);
                            // One event per whole percent, plus one for every line read once the
                            // position reaches the last byte.
                            if (progress != this.lastProgress || position >= this.streamSize - 1)
                            {
                                this.lastProgress = progress;
                                StatusEventArgs args = new StatusEventArgs(progress, string.Format("{0}% complete", progress), ++this.currentRowNumber);
                                this.StatusChanged(this, args);
                            }
                        }

                        if (line.Length == 0)
                            continue;

                        // Empty lines were skipped above and never advance rowNumber; with
                        // startRow 3 and endRow 5, the handler moves rowNumber past 5 after the
                        // third parsed row, and the next non-empty line ends the enumeration.
                        if (rowNumber > this.endRow)
                        {
                            // We've reached the end -> as per the contract
                            yield break;
                        }

                        helper.ImportLine(this.schemaTable, line);

                        yield return this.lastReadRow;
                    }
                }
            }
            finally
            {
                if (this.Finished != null)
                    this.Finished(this, EventArgs.Empty);
            }
        }

        #endregion

        #region IEnumerable<List<object>> Members
        public IEnumerator<List<object>> GetEnumerator()
        {
            return CreateEnumerator();
        }
        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return CreateEnumerator();
        }

        #endregion
    }
}
