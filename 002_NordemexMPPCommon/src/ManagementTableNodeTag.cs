/*
 * Makes a TableNodeTag flagged isSystem with kind ManagementTable, passing -1 and two nulls for
 * the base's last three arguments.
 */
namespace Nordemex.MPP.Common
{
	public class ManagementTableNodeTag : TableNodeTag
	{

		public ManagementTableNodeTag(long id, string owner, string schema, string name, string description, int columnCount, int distributeOnCount)
			: base(id, owner, schema, name, description, columnCount, distributeOnCount, -1, null, null)
		{

			kind = NodeKind.ManagementTable;
			isSystem = true;
		}
	}
}
