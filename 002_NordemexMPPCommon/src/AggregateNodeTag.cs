/*
 * Tags an aggregate node as a UDFNodeTag with numArgs fixed at zero, then overwrites the kind that
 * the base chain set to Aggregate.
 */
namespace Nordemex.MPP.Common
{
	public class AggregateNodeTag : UDFNodeTag
	{
		public AggregateNodeTag(long id, string owner, string schema, string name, string description, string result, string arguments, string signature, string dependencies) :
			base(id, owner, schema, name, description, result, 0, arguments, signature, dependencies)
		{
			kind = NodeKind.Aggregate;
		}
	}
}
