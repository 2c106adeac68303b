using System;
using System.Collections.Generic;

namespace Nordemex.MPP.ParAccel.QryPlan
{
	/// <summary>
	/// Node that represents a comment.
	/// Only the <see cref="OriginalText"/> should be non-empty,
	/// the rest properties should have default values (0, empty string) 
	/// </summary>
	public class PlnFileCommentNode : PlnFileNode
	{
		/// <summary>
		/// Text becomes the trimmed original line, which the plan later stores as the comment
		/// message.
		/// </summary>
		public PlnFileCommentNode(int lineNumber, long nodeID, string text, PlnFileNode parentNode, PlnFilePlan parentPlan) :
			base(lineNumber, nodeID, text, text.Trim(), string.Empty, PlanNodeKind.Comment, parentNode, parentPlan)
		{

		}

		public override List<NodeMessage> Explanations
		{
			// Comments give no explanations, so callers of Explanations must handle null.
			get { return null; }
		}
	}
}
