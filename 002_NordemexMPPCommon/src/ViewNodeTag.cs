/*
 * Makes a TableNodeTag with kind View, passing -1 twice and two nulls for the base's trailing
 * arguments.
 */
namespace Nordemex.MPP.Common
{
	public class ViewNodeTag : TableNodeTag
	{
		public ViewNodeTag(long id, string owner, string schema, string name, string description, int columnCount)
			: base(id, owner, schema, name, description, columnCount, -1, -1, null, null)
		{
			kind = NodeKind.View;
		}
	}
}
