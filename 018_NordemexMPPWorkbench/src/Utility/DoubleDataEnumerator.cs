/*
 * Merges two arrays of DataRow by their Name column into one ordered walk. Each step yields a pair
 * holding a row from one side, or from both sides when their upper-cased names are equal. MoveNext
 * keeps a cursor per array plus the last name emitted. Each side's next candidate is the first
 * row, scanning forward, whose name is not below that last name. The smaller candidate wins, and
 * equal candidates advance both sides together. The overall index counts rows from both arrays, so
 * a matched pair uses up two of count.
 */
using System;
using System.Collections;
using System.Data;
using System.Collections.Generic;

namespace Nordemex.MPP.Workbench.Utility
{
	public class DoubleDataEnumerator:IEnumerator<DoubleDataEnumerator.DataRows>
	{
		/// <summary>
		/// A row is null when its name occurs only on the other side; Name1 or Name2 then returns
		/// an empty string, as it does for a DBNull name.
		/// </summary>
		public class DataRows
		{
			public DataRow Row1 { get; set; }
		    public DataRow Row2 { get; set; }

		    public string Name1
			{
				get
				{
					if (Row1 != null && !Row1.IsNull("Name")) return (string)Row1["Name"];
					return string.Empty;
				}
			}
			public string Name2
			{
				get
				{
					if (Row2 != null && !Row2.IsNull("Name")) return (string)Row2["Name"];
					return string.Empty;	
				}
			}
		}
		#region private data members
		private DataRow[] rows1 = null;
		private DataRow[] rows2 = null;
		
		private int count = 0;
		/// <summary>
		/// Counts the rows emitted across both arrays: it moves by one for a single-side step and
		/// by two for a matched pair.
		/// </summary>
		private int currentIndex = -1;
	    private int currentIndex1 = -1;
	    private int currentIndex2 = -1;
	    /// <summary>
	    /// Upper-cased name of the last step; empty before the first step, which makes the first
	    /// row of each array a candidate.
	    /// </summary>
	    private string searchString = string.Empty;

        private DataRow currentRow1;
        private DataRow currentRow2;
		#endregion

		#region constructor

		public DoubleDataEnumerator(DataRow[] first, DataRow[] second)
		{
			
			// Null inputs become empty arrays, so count and the scans need no null checks.
			rows1 = first == null ? new DataRow[0] : first;
			rows2 = second == null ? new DataRow[0] : second;
			count = rows1.Length + rows2.Length;
			
		}
		#endregion

		#region Reset

		public void Reset()
		{
			currentIndex = -1;
			currentIndex1 = -1;
			currentIndex2 = -1;
			searchString = string.Empty;
            currentRow1 = null;
            currentRow2 = null;
		}
		#endregion

		#region Current

		object IEnumerator.Current
		{
			get
			{
				return GetCurrent();
			}
		}

	    /// <summary>
	    /// Builds a new DataRows on each call, so a later MoveNext does not change a pair already
	    /// returned.
	    /// </summary>
	    private DataRows GetCurrent()
		{

			// Before the first MoveNext and after the end, Current throws
			// InvalidOperationException.
			if(currentIndex > -1 && currentIndex < count)
			{
			    return new DataRows {Row1 = this.currentRow1, Row2 = this.currentRow2};
			}
			else
			{
				throw new InvalidOperationException();
			}
		}

	    public DataRows Current
	    {
		    get
		    {
			    return this.GetCurrent();
		    }
	    }
	    #endregion

		#region MoveNext

		/// <summary>
		/// Example: rows1 names A, C and rows2 names B, C give count 4. Step one emits A alone,
		/// step two emits B alone, and step three pairs C with C, bringing currentIndex to 3. The
		/// next call reaches 4 and returns false.
		/// </summary>
		public bool MoveNext()
		{
			currentIndex++;
			this.currentRow1 = null;
			this.currentRow2 = null;

			if (currentIndex < count)
			{
				string string1 = string.Empty;
				string string2 = string.Empty;
				
				int x1 = GetFirstGreaterRowIndex(this.rows1, this.searchString, currentIndex1+1, out string1);
				int x2 = GetFirstGreaterRowIndex(this.rows2, this.searchString, currentIndex2+1, out string2);
				if (x1 < 0 && x2 >= 0)
				{
					this.searchString = string2;
					currentIndex2 = x2;
					this.currentRow2 = this.rows2[x2];
				}
				else if (x1>=0 && x2 < 0)
				{
					this.searchString = string1;
					currentIndex1 = x1;
					this.currentRow1 = this.rows1[x1];
				}
				else
				{
					switch (string.Compare(string1,string2))
					{
						case -1:
							this.searchString = string1;
							currentIndex1 = x1;
							this.currentRow1 = this.rows1[x1];
							break;
						case 0:
							this.searchString = string1;
							currentIndex1 = x1;
							currentIndex2 = x2;
							this.currentRow1 = this.rows1[x1];
							this.currentRow2 = this.rows2[x2];
							break;
						case 1:
							this.searchString = string2;
							currentIndex2 = x2;
							this.currentRow2 = this.rows2[x2];
							break;
					}
				}
				// A matched pair uses up one row from each array, so the overall index advances a
				// second time.
				if (this.currentRow1 != null && this.currentRow2 != null)
				{
					currentIndex++;
				}
			}
			return currentIndex < count;

		}
		#endregion

		#region GetFirstGreaterRow

		/// <summary>
		/// Returns the index of the first row at or after startIndex whose upper-cased Name is not
		/// less than search, with that name in the out parameter. It returns -1 and an empty name
		/// when no row qualifies, and an empty search accepts the row at startIndex at once.
		/// </summary>
		private int GetFirstGreaterRowIndex(DataRow[] rows, string search,int startIndex, out string name)
		{
			int x = -1;
			name = string.Empty;
			for (int i=startIndex;i<rows.Length;++i)
			{
				string name1 = ((string)rows[i]["Name"]).ToUpper();
				int comp = string.Compare(search,name1);
				if (string.IsNullOrEmpty(search) || comp <= 0)
				{
					name = name1;
					x = i;
					break;
				}
			}
			return x;
		}
		#endregion

		#region IDisposable Members

		public void Dispose()
		{
		}

		#endregion
	}
}
