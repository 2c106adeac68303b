/*
 * Enumerates a range of worksheet rows without reading any cells itself. Each enumeration creates
 * an ExcelEnumerator whose row requests come back through GetRowFromExcelHandler. That handler
 * forwards each request to this class's own GetRow subscribers, which fill in the row's values. It
 * then raises StatusChanged with a percentage computed from the row index.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Nordemex.MPP.Common.Import
{
    public class ExcelEnumerable : IEnumerable<List<object>>,
								   IStatusProvider
    {
        #region Variables, constructors and destructors

        public event GetRowFromExcelDelegate GetRow;
        public event StatusDelegate StatusChanged;

        protected object worksheet;

        protected int startRow = -1;
        protected int endRow = -1;
        protected int startColumn = -1;
        private int lastProgress = -1; // we don't want to fire too many events, let's fire it only once per percentage
        private long currentRowNumber;

        public ExcelEnumerable(object worksheet, int startRow, int startColumn, int endRow)
        {
            this.worksheet = worksheet;
            this.startRow = startRow;
            this.startColumn = startColumn;
            this.endRow = endRow;
        }

		#endregion Variables, constructors and destructors

		#region Methods private

		/// <summary>
		/// Each enumeration gets a new ExcelEnumerator, but lastProgress and currentRowNumber stay
		/// on this instance across enumerations.
		/// </summary>
		private ExcelEnumerator CreateEnumerator()
		{
			ExcelEnumerator result = new ExcelEnumerator(this.worksheet, this.startRow, this.startColumn, this.endRow);
			result.GetRow += this.GetRowFromExcelHandler;
			return result;
		}

        private void GetRowFromExcelHandler(object sender, GetRowFromExcelEventArgs e)
        {
            if (this.GetRow != null)
                this.GetRow(sender, e);

            if (this.StatusChanged != null)
            {
                // With startRow 2 and endRow 102, row 52 gives 50; when endRow is not after
                // startRow the value is 0.
                int progress = (this.endRow > this.startRow ? (e.RowIndex - this.startRow) * 100 / (this.endRow - this.startRow) : 0);
                progress = Math.Max(Math.Min(progress, 100), 0);
                // One event per whole percent, plus the last two rows of the range, which always
                // report.
                if (progress != this.lastProgress || e.RowIndex >= this.endRow - 1)
                {
                    this.lastProgress = progress;
                    StatusEventArgs args = new StatusEventArgs(progress, string.Format("{0}% complete", progress), ++this.currentRowNumber);
                    this.StatusChanged(this, args);
                }
            }
        }

		#endregion Methods

		#region IEnumerable<List<object>> Members

		public IEnumerator<List<object>> GetEnumerator()
		{
			return this.CreateEnumerator();
		}

		#endregion

		#region IEnumerable Members

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.CreateEnumerator();
		}

		#endregion
	}
}
