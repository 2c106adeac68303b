/*
 * Models a plan node of kind InsertStats whose node text is parsed at construction to pull out a
 * quoted purpose string. Its explanations state that the performer updated table statistics,
 * followed by any metrics messages the node holds.
 */
using System;
using System.Collections.Generic;

namespace Nordemex.MPP.Netezza.QryPlan
{
    public class PlnFileInsertStatsNode : PlnFileNode
    {
        #region Fields

        /// <summary>
        /// Starts empty, so Purpose is never null, even before Parse runs.
        /// </summary>
        private string purpose = string.Empty;

        #endregion

        #region Constructors

        public PlnFileInsertStatsNode(int lineNumber, int nodeNumber, PlanPerformerKind performer, string nodeText, PlnFileSnippet parentSnippet, PlnFilePlan parentPlan)
            : base(lineNumber, nodeNumber, performer, PlanNodeKind.InsertStats, parentSnippet, parentPlan)
        {
            Parse(nodeText);
        }

        #endregion

        #region Properties

        public String Purpose
        {
            get { return purpose; }
        }

        #endregion

        public void Parse(string nodeText)
        {
            // Parsing begins at the start of the node text; index is passed by reference to
            // ReadQuotedToken.
            int index = 0;

            purpose = ReadQuotedToken(nodeText, ref index);

            // A null token is replaced by an empty string, so Purpose stays non-null.
            if (purpose == null)
            {
                purpose = string.Empty;
            }

        }

        public override List<NodeMessage> Explanations
        {
            get
            {
                List<NodeMessage> messages = new List<NodeMessage>();

                messages.Add(new NodeMessage(MessageSeverity.None, String.Format("{0} updated table statistics.", PerformerString)));

                if (Metrics != null)
                {
                    messages.AddRange(Metrics.GetExplanations(this, parentSnippet, parentPlan));
                }

                return messages;
            }
        }
    }
}
