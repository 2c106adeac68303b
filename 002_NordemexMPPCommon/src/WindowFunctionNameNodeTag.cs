/*
 * Makes a UDFNameNodeTag whose kind is overwritten to WindowFunctionName after the base
 * constructor.
 */
namespace Nordemex.MPP.Common
{
	public class WindowFunctionNameNodeTag : UDFNameNodeTag
	{
		public WindowFunctionNameNodeTag(string owner, string schema, string name, string description) :
			base(owner, schema, name, description)
		{

			kind = NodeKind.WindowFunctionName;
		}
	}
}
