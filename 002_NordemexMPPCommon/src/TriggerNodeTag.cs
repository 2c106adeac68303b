/*
 * Tags a Trigger node and keeps its numeric id next to the base fields.
 */
namespace Nordemex.MPP.Common
{
	public class TriggerNodeTag : NodeTag
	{
		public long id;

		public TriggerNodeTag(long id, string owner, string schema, string name, string description)
			: base(NodeKind.Trigger, owner, schema, name, description)
		{
			this.id = id;
		}
	}
}
