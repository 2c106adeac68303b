/*
 * Models a plan node of kind HashPart, passing its line, node number, performer, snippet and plan
 * to the base constructor.
 */
using System.Collections.Generic;

namespace Nordemex.MPP.Netezza.QryPlan
{
    public class PlnFileHashPartNode : PlnFileNode
    {
        #region Constructors

        public PlnFileHashPartNode(int lineNumber, int nodeNumber, PlanPerformerKind performer, PlnFileSnippet parentSnippet, PlnFilePlan parentPlan)
            : base(lineNumber, nodeNumber, performer, PlanNodeKind.HashPart, parentSnippet, parentPlan)
        {
        }

        #endregion

        public override List<NodeMessage> Explanations
        {
            get
            {
                // Each read builds a new empty list, and nothing is added to it, not even metrics
                // messages.
                List<NodeMessage> messages = new List<NodeMessage>();

                return messages;
            }
        }
    }
}
