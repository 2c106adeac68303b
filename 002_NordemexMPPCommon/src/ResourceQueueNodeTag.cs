/*
 * Tags a ResourceQueue node and stores its id next to the base owner, schema and name.
 */
namespace Nordemex.MPP.Common
{
	public class ResourceQueueNodeTag : NodeTag
	{
		public long id;
		
		public ResourceQueueNodeTag(long id, string owner, string schema, string name, string description)
			: base(NodeKind.ResourceQueue, owner, schema, name, description)
		{
			this.id = id;
		}
	}
}
