/*
 * Tags a UDFName node; the subclasses reuse it and overwrite the kind.
 */
namespace Nordemex.MPP.Common
{
	public class UDFNameNodeTag : NodeTag
	{
		public UDFNameNodeTag(string owner, string schema, string name, string description) :
			base(NodeKind.UDFName, owner, schema, name, description)
		{
		}
	}
}
