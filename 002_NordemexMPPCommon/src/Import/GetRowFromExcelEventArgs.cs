/*
 * Carries one row request from the enumerator to its handlers: the worksheet, absolute row index
 * and start column go in, and the row's values come back in Objects.
 */
using System;
using System.Collections.Generic;

namespace Nordemex.MPP.Common.Import
{
    public class GetRowFromExcelEventArgs : EventArgs
    {
        public object Worksheet { get; private set; }
        public int RowIndex { get; private set; }
        public int StartColumn { get; private set; }
        public List<object> Objects { get; set; }
        
        public GetRowFromExcelEventArgs(object worksheet, int rowIndex, int startColumn)
        {
            this.Worksheet = worksheet;
            this.RowIndex = rowIndex;
            this.StartColumn = startColumn;
            this.Objects = null;
        }
    }
}
