/*
 * Tags an Operator node, using the operator text itself as the node name, and stores its operands,
 * result, code and argument count.
 */
namespace Nordemex.MPP.Common
{
	public class OperatorNodeTag : NodeTag
	{
		public string op = string.Empty;

		public string left = string.Empty;
		public string right = string.Empty;
		public string result = string.Empty;
		public string code = string.Empty;
		public int numArgs;
		/// <summary>
		/// Holds the constructor's kind string, which is separate from the NodeKind held in the
		/// inherited kind member.
		/// </summary>
		public string opKind = string.Empty;

		public OperatorNodeTag(string owner, string schema,
			string op, string left, string right, string result, string code, string kind, string description, int numArgs)
			: base(NodeKind.Operator, owner, schema, op, description)
		{
			this.op = op;
			this.left = left;
			this.right = right;
			this.result = result;
			this.code = code;
			this.opKind = kind;
			this.numArgs = numArgs;
		}
	}
}
