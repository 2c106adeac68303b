/*
 * Makes a TableNodeTag with kind ExternalTable, passing -1 and two nulls for the base's last three
 * arguments.
 */
namespace Nordemex.MPP.Common
{
	public class ExternalTableNodeTag : TableNodeTag
	{
		public ExternalTableNodeTag(long id,
			string owner, string schema, string name, string description, int columnCount, int distributeOnCount)
			: base(id, owner, schema, name, description, columnCount, distributeOnCount, -1, null, null)
		{
			kind = NodeKind.ExternalTable;
		}
	}
}
