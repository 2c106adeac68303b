/*
 * Tags a Sequence node and keeps its numeric id alongside owner, schema and name.
 */
namespace Nordemex.MPP.Common
{
	public class SequenceNodeTag : NodeTag
	{
		public long id;
		public SequenceNodeTag(long id, string owner, string schema, string name, string description)
			: base(NodeKind.Sequence, owner, schema, name, description)
		{
			this.id = id;
		}
	}
}
