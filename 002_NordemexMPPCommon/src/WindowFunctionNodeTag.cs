/*
 * Makes a UDFNodeTag from the same arguments, then sets its kind to WindowFunction after the base
 * chain has set StoredProcedure and then UDF.
 */
namespace Nordemex.MPP.Common
{
	public class WindowFunctionNodeTag : UDFNodeTag
	{
		public WindowFunctionNodeTag(long id, string owner, string schema, string name, string description, string result, int numArgs, string arguments, string signature, string dependencies) :
			   base(id, owner, schema, name, description, result, numArgs, arguments, signature, dependencies)
		{
			kind = NodeKind.WindowFunction;
		}
	}
}
