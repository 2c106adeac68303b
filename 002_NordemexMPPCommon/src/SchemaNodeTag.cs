/*
 * Tags a Schema node with its id; its own schema slot is left empty.
 */
namespace Nordemex.MPP.Common
{
	public class SchemaNodeTag : NodeTag
	{
		public long id;
		public SchemaNodeTag(long id, string owner, string name, string description)
			: base(NodeKind.Schema, owner, string.Empty, name, description)
		{
			this.id = id;
		}
	}
}
