/*
 * Tags a node as AggregateName, building on UDFNameNodeTag and overwriting the kind its base
 * constructor set.
 */
namespace Nordemex.MPP.Common
{
	public class AggregateNameNodeTag : UDFNameNodeTag
	{
		public AggregateNameNodeTag(string owner, string schema, string name, string description) :
			base(owner, schema, name, description)
		{
			kind = NodeKind.AggregateName;
		}
	}
}
