using System;
using System.Collections.Generic;

namespace Nordemex.MPP.ParAccel.QryPlan
{
	/// <summary>
	/// Represents a plan_N of a single EXPLAIN statement result. 
	/// There can be more than one plan for the same SQL.
	/// </summary>
	public class PlnFilePlan : List<PlnFileNode>
	{
		/// <summary>
		/// Name of the plan. It is assigned by the application
		/// </summary>
		public string Name { get; private set; }

		/// <summary>
		/// SQL statement this plan was built for.
		/// </summary>
		public string SQL { get; set; }

		/// <summary>
		/// Query Identifier (if the related queryid is known).
		/// </summary>
		public long QueryID { get; private set; }

		/// <summary>
		/// List of notices and comments that are not associated with any nodes and were just listed in the result
		/// </summary>
		public List<PlnFileNode.NodeMessage> Comments { get; protected set; }


		/// <summary>
		/// Comments starts empty rather than null, so callers can add to it and read it straight
		/// away.
		/// </summary>
		public PlnFilePlan(string name, long queryID, string sql)
		{
			// initialize list with source rows with empty list
			Comments = new List<PlnFileNode.NodeMessage>();

			Name = name;
			SQL = sql;
			QueryID = queryID;
		}


		/// <summary>
		/// Search for a node starting the current being one
		/// </summary>
		public PlnFileNode FindNodeByID(long nodeID)
		{
			// Searches every top-level node in order and returns the first match.
			PlnFileNode foundNode = null;
			foreach (PlnFileNode node in this)
			{	// look through top-level nodes only
				foundNode = node.FindNodeByID(nodeID);

				if (foundNode != null)
					break;
			}

			return foundNode;
		}


		/// <summary>
		/// Add a plan node to the array. It might create a child for another node.
		/// If the node is a comment, it would be added to the comments array of this plan.
		/// </summary>
		internal bool AddNode(int lineNumber, long nodeID, long parentID, string text, string info)
		{
			// A parent ID of zero or less, or one not yet seen, makes the node top-level, so a
			// child row that arrives before its parent is placed at the top.
			PlnFileNode parentNode = (parentID > 0) ? FindNodeByID(parentID) : null;

			// create the node either singleton or child
			PlnFileNode node = PlnFileNode.CreateNode(lineNumber, nodeID, text, info, parentNode, this);

			if (node != null)
			{
				if (node is PlnFileCommentNode)
				{
					// comments are not considered nodes
					// it does not increase the "line" and "step"
					PlnFileNode.MessageSeverity sev = PlnFileNode.MessageSeverity.None;

					// Only this marker raises a comment to a warning; every other comment stays at
					// severity None.
					if (node.Text.IndexOf("Tables missing statistics: ", StringComparison.InvariantCultureIgnoreCase) > -1)
						sev = PlnFileNode.MessageSeverity.Warning;

					Comments.Add(new PlnFileNode.NodeMessage(sev, node.Text));
				}
				else
				{
					if (parentNode == null)
						Add(node);
					else
						parentNode.Add(node);

					// True only for real nodes; the caller advances the line number on this
					// result.
					return true;
				}
			}

			// Comments and lines without a cost part return false, and those lines are discarded.
			return false;
		}

		// assign step numbers in format ((result_height - line) + 1)
		internal void AssignStepNumbers(int maxNumber)
		{
			foreach (PlnFileNode node in this)
			{
				// Same numbering as the node version; this one starts it from the top-level nodes.
				node.StepNumber = maxNumber - node.LineNumber;
			
				node.AssignStepNumbers(maxNumber);
			}
		}

	}	// class PlnFilePlan
}
