/*
 * Makes a TableNodeTag flagged isSystem with kind SystemView, built like ViewNodeTag apart from
 * those two settings.
 */
namespace Nordemex.MPP.Common
{
	public class SystemViewNodeTag : TableNodeTag
	{
		public SystemViewNodeTag(long id, string owner, string schema, string name, string description, int columnCount)
			: base(id, owner, schema, name, description, columnCount, -1, -1, null, null)
		{
			kind = NodeKind.SystemView;
			isSystem = true;
		}
	}
}
