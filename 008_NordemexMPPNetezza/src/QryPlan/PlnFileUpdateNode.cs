using System;
using System.Collections.Generic;

namespace Nordemex.MPP.Netezza.QryPlan
{
  /// <summary>
  /// An Update node updates a table with values from a set.
  /// </summary>
  public class PlnFileUpdateNode : PlnFileNode
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="PlnFileUpdateNode"/> class.
    /// </summary>
    public PlnFileUpdateNode(int lineNumber, int nodeNumber,
      PlnFileNode.PlanPerformerKind performer, PlnFileSnippet parentSnippet, PlnFilePlan parentPlan) :
      base(lineNumber, nodeNumber, performer, PlanNodeKind.Update, parentSnippet, parentPlan)
    {
    }

    /// <summary>
    /// Gets the explanations.
    /// </summary>
    /// <value>The explanations.</value>
    public override List<NodeMessage> Explanations
    {
      get
      {
        var messages = new List<NodeMessage>();
        // The update message always leads, with any metric notes appended after it in their own
        // order.
        messages.Add(new PlnFileNode.NodeMessage(MessageSeverity.None,
          String.Format("{0} updated the destination table.", PerformerString)));

        // When metrics are absent the result holds exactly one message.
        if (Metrics != null)
        {
          messages.AddRange(Metrics.GetExplanations(this, parentSnippet, parentPlan));
        }

        return messages;
      }
    }
  }
}
