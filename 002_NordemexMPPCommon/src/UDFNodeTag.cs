/*
 * Makes an SPNodeTag that is never system, whose kind becomes UDF after the base has set
 * StoredProcedure, and adds the dependencies string.
 */
namespace Nordemex.MPP.Common
{
	public class UDFNodeTag : SPNodeTag
	{
		public string dependencies = string.Empty;

		public UDFNodeTag(long id, string owner, string schema, string name, string description, string result, int numArgs, string arguments, string signature, string dependencies) :
			base(id, owner, schema, name, description, result, numArgs, arguments, signature, false)
		{

			kind = NodeKind.UDF;
			this.dependencies = dependencies;
		}
	}
}
