/*
 * Tags a User node with its id; a user has no schema, so the base gets an empty one.
 */
namespace Nordemex.MPP.Common
{
	public class UserNodeTag : NodeTag
	{
		public long id;

		public UserNodeTag(long id, string owner, string name, string description)
			: base(NodeKind.User, owner, string.Empty, name, description)
		{
			this.id = id;
		}
	}
}
