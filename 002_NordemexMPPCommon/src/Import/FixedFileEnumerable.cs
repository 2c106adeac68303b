/*
 * Streams the data lines of a fixed-width text file as lists of field values. CreateEnumerator
 * opens the named file or a supplied stream, skips the lines before startRow, and feeds each later
 * non-empty line to a FixedWidthFile. Its ImportingRow handler copies the fields from startColumn
 * onward into lastReadRow and cancels normal row handling. Progress goes out through StatusChanged
 * while reading, and once a pass has begun, Finished is raised when it ends, fails or is disposed.
 * Each GetEnumerator call starts a fresh pass.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.IO;
using Nordemex.MPP.Common.Import;

namespace Nordemex.MPP.Common.Import
{
    public class FixedFileEnumerable : IEnumerable<List<object>>, INotifyOnEnumerated, IStatusProvider
    {
        #region Class Fields & Properties

        protected string fileName;
        protected DataTable schemaTable;
        protected int startRow = -1, endRow = -1;
        protected int startColumn = -1;

        protected List<FixedWidthFile.FieldInfo> fieldWidths;
        protected Stream documentStream;
        protected long streamSize;

        /// <summary>
        /// One list instance serves every row: each yield returns the same object, which the next
        /// line clears and refills, so callers must copy a row before moving on.
        /// </summary>
        protected List<object> lastReadRow = new List<object>();

        /// <summary>
        /// Last percentage reported, so StatusChanged fires only when the value changes or the end
        /// is near.
        /// </summary>
        protected int lastProgress = -1;
        protected string fileEncoding = string.Empty;

        /// <summary>
        /// Incremented only when a status event is raised and never reset, so it keeps counting
        /// across passes.
        /// </summary>
        long currentRowNumber;

        #endregion

        public event EventHandler Finished;
        public event StatusDelegate StatusChanged;


        public FixedFileEnumerable(
            string fileName,
            DataTable schemaTable,
            int startRow,
            int startColumn,
            int endRow,
            List<FixedWidthFile.FieldInfo> fieldWidths,
            Stream documentStream,
            long streamSize,
            string fileEncoding)
        {
            this.fileName = fileName;
            this.schemaTable = schemaTable;

            this.startRow = startRow;
            this.startColumn = startColumn;
            this.endRow = endRow;

            this.fieldWidths = fieldWidths;
            this.documentStream = documentStream;
            this.streamSize = streamSize;
            this.fileEncoding = fileEncoding;
        }

        #region IEnumerable<string[]> Members

        IEnumerator<List<object>> CreateEnumerator()
        {
            try
            {
                // A supplied documentStream is disposed by this using block at the end of the
                // pass, just like a file opened here. The reader detects a byte-order mark, and
                // fileEncoding, when given, applies only without one.
                using (Stream file = documentStream == null ? File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.Read) : documentStream)
                using (StreamReader sr = string.IsNullOrEmpty(fileEncoding) ? new StreamReader(file, true) : new StreamReader(file, Encoding.GetEncoding(fileEncoding), true))
                {
                    // Line counter starting at 1; it advances in the skip loop and in the
                    // ImportingRow handler below.
                    int rowNumber = 1;
                    FixedWidthFile fwf = new FixedWidthFile();
                    fwf.ColumnWidths.Clear();
                    fwf.ColumnWidths.AddRange(fieldWidths);

                    // startColumn is 1-based: with 5 schema columns and startColumn 2, four values
                    // are copied, starting at ItemArray index 1.
                    int elementsToCopy = schemaTable.Columns.Count - startColumn + 1;

                    fwf.ImportingRow += delegate(object sender, CSVHelper.ImportingRowEventArgs e)
                    {
                        rowNumber++;

                        e.SkipRow = true; //отменяем обработку

                        lastReadRow.Clear();
                        object[] copy = new object[elementsToCopy];
                        Array.Copy(e.Row.ItemArray, startColumn - 1, copy, 0, elementsToCopy); // копируем необходимые элементы в буфер

                        lastReadRow.AddRange(copy); // сохраняем
                    };


                    // A negative size means unknown, and the stream's own length is used instead;
                    // a zero length leaves it negative, which reports 0%.
                    if (streamSize < 0)
                    {
                        if (file.Length > 0)
                            streamSize = file.Length;
                    }

                    long start = 0;
                    string read = string.Empty;

                    //proceed with rows before the actual data start
                    while (rowNumber < startRow && (read = sr.ReadLine()) != null)
                    {
                        // With startRow 3, this loop reads two lines, blank or not, and leaves
                        // rowNumber at 3.
                        rowNumber++;
                    }

                    //main data rows processing
                    while ((read = sr.ReadLine()) != null)
                    {
                        if (StatusChanged != null)
                        {
                            long pos = file.Position;
                            // Progress is the underlying stream's position as a share of
                            // streamSize, clamped to 0–100; start stays 0 here. Example: position
                            // 1024 of 2048 bytes gives 50%. StreamReader reads ahead in buffers,
                            // so the position can run ahead of the line just read.
                            int progress = Math.Max(Math.Min((int)(streamSize > start ? (((pos - start) * 100) / (streamSize - start)) : 0), 100), 0);

                            // Also fires near the end of the stream even when the percentage did
                            // not change.
                            if (progress != lastProgress || pos >= streamSize - 1)
                            {
                                lastProgress = progress;

                                StatusEventArgs se = new StatusEventArgs(progress, string.Format("{0}% complete", progress), ++currentRowNumber);
                                StatusChanged(this, se);
                            }
                        }

                        // Blank lines are skipped and do not advance rowNumber.
                        if (read.Length > 0)
                        {
                            // rowNumber moves on in the ImportingRow handler, so once it passes
                            // endRow the next non-empty line ends the pass.
                            if (rowNumber > endRow)
                            {
                                yield break;
                            }

                            fwf.ImportLine(schemaTable, read);

                            yield return lastReadRow;
                        }
                    }
                }
            }
            finally
            {
                // In an iterator, this finally runs when the loop ends, when an exception escapes,
                // or when the caller disposes an enumerator that has started.
                OnFinished();
            }
        }

        #endregion

        #region IEnumerable Members
        public IEnumerator<List<object>> GetEnumerator()
        {
            return CreateEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return CreateEnumerator();
        }

        #endregion

        #region INotifyOnEnumerated Members

        void OnFinished()
        {
            if (Finished != null)
            {
                Finished(this, EventArgs.Empty);
            }
        }
        #endregion

    }
}
