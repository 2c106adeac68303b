using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Nordemex.MPP.Common;
using System.Data;

namespace Nordemex.MPP.ParAccel.QryPlan
{
	/// <summary>
	/// Represents full result of executing EXPLAIN statement. It can have one (most cases) or more separate plan inside.
	/// </summary>
	public class PlnFilePlans : IDisposable
	{
		/// <summary>
		/// Neither field is used by the code shown.
		/// </summary>
		string planBody = string.Empty;
		string connectionString = string.Empty;
		List<PlnFilePlan> plans = new List<PlnFilePlan>();

		public PlnFilePlans(string name, long queryID, IDataReader reader)
		{
			Parse(name, queryID, reader);
		}

		public PlnFilePlans(string name, long queryID, IDataReader reader, string connectionString)
		{
			this.connectionString = connectionString;
			Parse(name, queryID, reader);
		}


		public int PlanCount
		{
			get { return plans.Count; }
		}

		public PlnFilePlan GetPlan(int index)
		{
			if (index >= 0 && index < plans.Count)
				return plans[index];
			return null;
		}

		/// <summary>
		/// Rows are read by column position: 0 node ID, 1 parent ID, 2 text, 3 info. Every row goes
		/// into one plan.
		/// </summary>
		private void Parse(string name, long queryID, IDataReader reader)
		{
			PlnFilePlan plan = new PlnFilePlan(name, queryID, string.Empty);
			plans.Add(plan);
			// Only added nodes take a line number, so comment and skipped rows leave no gaps in
			// the step sequence.
			int lineNumber = 1;

			while (reader.Read())
			{
				long nodeID = DatabaseUtils.GetLong(reader, 0, 0);
				long parentID = DatabaseUtils.GetLong(reader, 1, 0);
				string text = DatabaseUtils.GetString(reader, 2, string.Empty);
				string info = DatabaseUtils.GetString(reader, 3, string.Empty);

				bool isAdded = plan.AddNode(lineNumber, nodeID, parentID, text, info);

				if (isAdded)
					lineNumber++;
			}

			// assign step numbers in backward direction
			// since result height equals the last line number, substract it to get the step number with 1st step = 1
			plan.AssignStepNumbers(lineNumber);
		}

		#region IDisposible members
		/// <summary>
		/// Nothing to release; the plan does not own the reader.
		/// </summary>
		public void Dispose()
		{
		}
		#endregion // IDisposible members
	}	// class PlnFilePlans
}
