/*
 * Tags a ServerNodeSummary node that has only a name.
 */
namespace Nordemex.MPP.Common
{
	public class ServerSummaryNodeTag : NodeTag
	{
		public ServerSummaryNodeTag(string name)
			: base(NodeKind.ServerNodeSummary, string.Empty, string.Empty, name, string.Empty)
		{}
	}
}
