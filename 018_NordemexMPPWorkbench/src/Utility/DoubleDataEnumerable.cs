/*
 * Wraps two DataRow arrays so foreach can walk them through DoubleDataEnumerator; each
 * GetEnumerator call starts a fresh enumerator over the same two arrays, which are kept by
 * reference.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace Nordemex.MPP.Workbench.Utility
{
	/// <summary>
	/// The two row arrays DoubleDataEnumerator merges by name, for foreach.
	/// </summary>
	public class DoubleDataEnumerable : IEnumerable<DoubleDataEnumerator.DataRows>
	{
		private readonly DataRow[] first;
		private readonly DataRow[] second;

		public DoubleDataEnumerable(DataRow[] first, DataRow[] second)
		{
			this.first = first;
			this.second = second;
		}

		public IEnumerator<DoubleDataEnumerator.DataRows> GetEnumerator()
		{
			return new DoubleDataEnumerator(first, second);
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
