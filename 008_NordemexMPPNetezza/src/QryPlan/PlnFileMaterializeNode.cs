/*
 * Models a plan node of kind Materialize that has no node text to parse. Its explanations are one
 * fixed message naming the performer, followed by metrics messages when the node has metrics.
 */
using System;
using System.Collections.Generic;

namespace Nordemex.MPP.Netezza.QryPlan
{
    public class PlnFileMaterializeNode : PlnFileNode
    {
        #region Constructors

        public PlnFileMaterializeNode(int lineNumber, int nodeNumber, PlanPerformerKind performer, PlnFileSnippet parentSnippet, PlnFilePlan parentPlan)
            : base(lineNumber, nodeNumber, performer, PlanNodeKind.Materialize, parentSnippet, parentPlan)
        {
        }

        #endregion

        public override List<NodeMessage> Explanations
        {
            get
            {
                List<NodeMessage> messages = new List<NodeMessage>();

                messages.Add(new NodeMessage(MessageSeverity.None, String.Format("{0} materialized the data.", PerformerString)));

                // When Metrics is null, the list holds only the materialize message.
                if (Metrics != null)
                {
                    messages.AddRange(Metrics.GetExplanations(this, parentSnippet, parentPlan));
                }

                return messages;
            }
        }
    }
}
