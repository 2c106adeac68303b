/*
 * Walks the rows from startRow to endRow inclusive without reading cells itself. Each step raises
 * GetRow with the absolute row index and takes the handler's Objects list as Current. Current is
 * null before the first step and after the end.
 */
using System;
using System.Collections.Generic;

namespace Nordemex.MPP.Common.Import
{
    public class ExcelEnumerator : IEnumerator<List<object>>
    {
        #region Variables, constructors and destructors

        internal event GetRowFromExcelDelegate GetRow;
        protected object worksheet;

        protected int startRow = -1;
        protected int endRow = -1;
        protected int startColumn = -1;
        private int position = -1; // -1 means nothing was read yet, int.MaxValue means we reached the end - as soon as it's not -1 you can access current
        
        private List<object> current;

        public ExcelEnumerator(object worksheet, int startRow, int startColumn, int endRow)
        {
            this.worksheet = worksheet;
            this.startRow = startRow;
            this.startColumn = startColumn;
            this.endRow = endRow;
        }

        #endregion Variables, constructors and destructors

        /// <summary>
        /// Without a GetRow subscriber this returns null, and MoveNext still reports success with a
        /// null Current.
        /// </summary>
        protected List<object> OnGetRow()
        {
            if (this.GetRow != null)
            {
                // position is an offset from startRow, so the row requested is startRow +
                // position.
                GetRowFromExcelEventArgs args = new GetRowFromExcelEventArgs(this.worksheet, this.startRow + this.position, this.startColumn);
                this.GetRow(this, args);
                return args.Objects;
            }

            return null;
        }

        #region IEnumerator<List<object>> Members

        public List<object> Current
        {
            get { return this.current; }
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
        }

        #endregion

        #region IEnumerator Members

        object System.Collections.IEnumerator.Current
        {
            get 
            {
                return this.current;
            }
        }

        public bool MoveNext()
        {
            // count is the last offset: startRow 5 and endRow 7 give 2, so offsets 0, 1 and 2
            // fetch rows 5, 6 and 7, and the fourth call returns false.
            int count = this.endRow - this.startRow;
            if (this.position == -1)
            {
                if (count >= 0)
                {
                    this.position = 0;
                    this.current = OnGetRow();
                    return true;
                }
            }
            else
            {
                // Once position is int.MaxValue this test fails, so every later call also returns
                // false.
                if (this.position < count)
                {
                    this.position++;
                    this.current = OnGetRow();
                    return true;
                }
            }

            // either endRow is before startRow, or we reached the end
            this.position = int.MaxValue;
            this.current = null;
            return false;
        }

        public void Reset()
        {
            // this does not make any sense in our context, f.i. when reading a file...
            this.position = -1;
            // The enumerator goes back before the first row, so the next MoveNext fetches startRow
            // again.
            this.current = null;
        }

        #endregion
    }
}
