/*
 * Tags a Group node with an id and a graPercent value; groups have no schema, so the base gets an
 * empty one.
 */
namespace Nordemex.MPP.Common
{
	public class GroupNodeTag : NodeTag
	{
		public long id;
		public int graPercent = -1;


		public GroupNodeTag(long id, string owner, string name, int graPercent, string description)
			: base(NodeKind.Group, owner, string.Empty, name, description)
		{
			this.id = id;
			this.graPercent = graPercent;
		}
	}
}
