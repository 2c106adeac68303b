/*
 * Defines two plan-node types, one for a return step and one for a step that counts blocks. Each
 * passes its fixed node kind to the base constructor and builds its explanation list the same way:
 * a fixed sentence naming the performer, followed by the metric explanations when Metrics is set.
 * Only the block-count node reads node text, which it trims into Purpose.
 */
using System;
using System.Collections.Generic;
using Nordemex.MPP.Netezza.QryPlan;

namespace Nordemex.MPP.Netezza.QryPlan
{
	#region PlnFileOperatorReturnNode

	/// <summary>
	/// Holds no state of its own; the node kind is always PlanNodeKind.Return.
	/// </summary>
	public class PlnFileReturnNode: PlnFileNode 
	{
        public PlnFileReturnNode(int lineNumber, int nodeNumber, PlanPerformerKind performer, PlnFileSnippet parentSnippet, PlnFilePlan parentPlan) :
            base(lineNumber, nodeNumber, performer, PlanNodeKind.Return, parentSnippet, parentPlan)
        {
        }

        #region Variables

        #endregion

        #region Properties
        #endregion

        #region Methods
        #endregion

        public override List<NodeMessage> Explanations
        {
            // A new list is built on every get, so callers may change it freely; the metric
            // messages come after the fixed message.
            get
            {
                List<NodeMessage> exp = new List<NodeMessage>();
                exp.Add(new PlnFileNode.NodeMessage(PlnFileNode.MessageSeverity.None, string.Format("{0} returned.", PerformerString)));

                if (Metrics != null)
                {
                    exp.AddRange(Metrics.GetExplanations(this, parentSnippet, parentPlan));
                }

                return exp;
            }
        }
    }
	#endregion PlnFileOperatorReturnNode

	#region PlnFileOperatorScanBlockCountNode

	public class PlnFileScanBlockCountNode : PlnFileNode
	{
        public PlnFileScanBlockCountNode(int lineNumber, int nodeNumber, PlanPerformerKind performer, string nodeText, PlnFileSnippet parentSnippet, PlnFilePlan parentPlan) :
            base(lineNumber, nodeNumber, performer, PlanNodeKind.ScanBlockCount, parentSnippet, parentPlan)
        {
            // Parse runs during construction, so Purpose is set before the node is used; a null
            // nodeText would throw from Trim.
            this.Parse(nodeText);
        }

        #region Variables

        /// <summary>
        /// Stays empty only until Parse runs; Parse can also be called again to replace it.
        /// </summary>
        private string purpose = string.Empty;
        #endregion

        #region Properties
        public string Purpose
        {
            get { return purpose; }
        }
        #endregion

        #region Methods
        public void Parse(string nodeText)
        {
            // Only leading and trailing colons and spaces are removed, in any mix; for example ":
            // blocks :" becomes "blocks", and inner characters are kept.
            purpose = nodeText.Trim( new char[] {':', ' '});
        }
        #endregion

        public override List<NodeMessage> Explanations
        {
            get
            {
                List<NodeMessage> nodeInfoMessages = new List<NodeMessage>();
                // The severity is None, so this sentence is informational; any metric messages are
                // added after it.
                nodeInfoMessages.Add(new PlnFileNode.NodeMessage(PlnFileNode.MessageSeverity.None, string.Format("{0} counted the number of blocks.", PerformerString)));

                if (Metrics != null)
                {
                    nodeInfoMessages.AddRange(Metrics.GetExplanations(this, parentSnippet, parentPlan));
                }

                return nodeInfoMessages;
            }
        }
        
    }
	#endregion PlnFileOperatorScanBlockCountNode
}
