using System;
using System.Collections.Generic;

namespace Nordemex.MPP.Netezza.QryPlan
{
  /// <summary>
  /// A Unique, Sort-Unique or HashUnique node. Takes all of the data from the input task and deduplicates the output.
  /// </summary>
  public class PlnFileUniqueNode : PlnFileNode
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="PlnFileUniqueNode"/> class.
    /// </summary>
    public PlnFileUniqueNode(int lineNumber, int nodeNumber,
      PlnFileNode.PlanPerformerKind performer, PlnFileSnippet parentSnippet, PlnFilePlan parentPlan) :
      base(lineNumber, nodeNumber, performer, PlanNodeKind.Unique, parentSnippet, parentPlan)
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
        // A new list is built on each read, so callers may change it without affecting later
        // reads.
        var messages = new List<NodeMessage>();
        // The base message always comes first and is present even when there are no metrics.
        messages.Add(new PlnFileNode.NodeMessage(MessageSeverity.None,
          String.Format("{0} de-duplicated the data set.", PerformerString)));

        // Without metrics only the single de-duplication line is returned, never an empty list.
        if (Metrics != null)
        {
          messages.AddRange(Metrics.GetExplanations(this, parentSnippet, parentPlan));
        }

        return messages;
      }
    }
  }
}
