/*
 * Loads a fixed-width text file by reusing the DelimitedFile loading path, then reads it into a
 * DataTable with FixedWidthFile, splitting each row by the configured FieldWidths. LoadFile runs
 * first; when no widths are configured it falls back to a single column spanning the longest row.
 * UpdateDataset opens FileName with FileEncoding and reads a capped number of rows. It either
 * replaces the shared dataset ds or returns a separate one. GetEnumerator builds such a sample
 * table and passes it, together with the widths, encoding and stream, to FixedFileEnumerable for
 * row-by-row reading.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Data;
using Nordemex.MPP.Common;

namespace Nordemex.MPP.Common.Import
{
    /// <summary>
    /// Always loads in memory object
    /// </summary>
    public class FixedFile
        : DelimitedFile
    {
        internal FixedFile()
            : base() { }

        /// <summary>
        /// Inherited from interface FileImportIF.
        /// </summary>
        public override ImportCapabilities Capabilities
        {
            get 
            {
                ImportCapabilities result = ImportCapabilities.FieldWidths | ImportCapabilities.StreamingEnum | ImportCapabilities.FileEncoding;
                // ReadWholeFile is offered only while rowNumberExceedsLimit is false; the other
                // three capabilities are always reported.
                if (rowNumberExceedsLimit)
                {
                    result &= ~ImportCapabilities.ReadWholeFile;
                }
                else
                {
                    result |= ImportCapabilities.ReadWholeFile;
                }

                return result; 
            }
        }

        internal override void LoadFile(string fileName)
        {
            DoLoadFile(fileName, false, true);

            // With no configured widths, the whole row becomes one column trimmed on both sides,
            // e.g. maxRowLength 80 gives one field of width 80; if maxRowLength is 0 FieldWidths
            // is left as it was.
            if (FieldWidths == null || FieldWidths.Count == 0)
            {
                if (maxRowLength > 0)
                {
                    FieldWidths = new List<FixedWidthFile.FieldInfo>();
                    FieldWidths.Add(new FixedWidthFile.FieldInfo() { Width = maxRowLength, Trim = StringUtils.TrimOptions.Both });
                }
            }
        }

        /// <summary>
        /// Update the dataset with the current file content
        /// </summary>
        protected override void UpdateDataset(bool disposeDataset, bool addUID, int startRow, int maxRows, out System.Data.DataSet dsParam)
        {
            dsParam = null;
            using (Stream inputStream = File.Open(FileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                // With an empty FileEncoding the reader uses StreamReader's default encoding; in
                // both branches a byte order mark, if present, decides the encoding.
                using (StreamReader inputReader = string.IsNullOrEmpty(FileEncoding) ? new StreamReader(inputStream, true) : new StreamReader(inputStream, Encoding.GetEncoding(FileEncoding), true))
                {
                    int rowsRead = 0;
                    FixedWidthFile fwFile = new FixedWidthFile();
                    // Clearing first makes FieldWidths the only source of column layout for this
                    // reader.
                    fwFile.ColumnWidths.Clear();
                    fwFile.ColumnWidths.AddRange(FieldWidths);
                    DataTable targetTable = new DataTable();

                    fwFile.ImportingRow += (sender, e) =>
                    {
                        rowsRead++;
                        // The cap is never below 1000 rows: GetEnumerator passes maxRows 1, so
                        // reading stops once the counter passes 1000, while maxRows 5000 stops it
                        // past 5000.
                        e.StopProcessing = rowsRead > Math.Max(maxRows, 1000);
                    };

                    fwFile.LoadTable(inputReader, targetTable, 0);

                    // True replaces the shared ds with the new table and returns it; false leaves
                    // ds untouched and hands the caller a separate dataset.
                    if (disposeDataset)
                    {
                        DisposeDataset();       //clear old data before loading new dataset
                        ds = new System.Data.DataSet();
                        ds.Tables.Add(targetTable);
                        dsParam = ds;
                    }
                    else
                    {
                        dsParam = new System.Data.DataSet();
                        dsParam.Tables.Add(targetTable);
                    }

                    if (addUID)
                        AddUIDColumn(dsParam);
                }
            }
        }

        public override IEnumerable<List<object>> GetEnumerator(
            int worksheetIndex, int startRow, int startColumn, int endRow,
            System.IO.Stream documentStream, long streamSize)
        {
            DataSet uids = null;
            // Builds a throwaway sample dataset without touching ds; Tables[0] is the single table
            // added in UpdateDataset.
            this.UpdateDataset(false, false, 1, 1, out uids);
            
            FixedFileEnumerable fileEnumerator 
                = new FixedFileEnumerable(this.FileName, uids.Tables[0], startRow, startColumn, endRow, this.FieldWidths, documentStream, streamSize, this.FileEncoding);
            return fileEnumerator;
        }

    }
}
