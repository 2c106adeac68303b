/*
 * Makes a TableNodeTag flagged isSystem with kind ManagementView, passing -1 where the base takes
 * a distribute-on count.
 */
namespace Nordemex.MPP.Common
{
	public class ManagementViewNodeTag : TableNodeTag
	{
		public ManagementViewNodeTag(long id, string owner, string schema, string name, string description, int columnCount)
			: base(id, owner, schema, name, description, columnCount, -1, -1, null, null)
		{
			kind = NodeKind.ManagementView;
			isSystem = true;
		}
	}
}
