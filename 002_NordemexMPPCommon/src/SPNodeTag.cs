/*
 * Acts as the base tag for callable objects: the isSystem flag chooses the node kind,
 * SystemStoredProcedure or StoredProcedure, and is also kept in IsSystem.
 */
namespace Nordemex.MPP.Common
{
	public class SPNodeTag : NodeTag
	{
		public long id;
		public string result = string.Empty;
		public int numArgs;
		public string arguments = string.Empty;
		public string signature = string.Empty;
		/// <summary>
		/// Subclasses that reset kind leave this flag at the value they passed to the base.
		/// </summary>
		public bool IsSystem;
		public SPNodeTag(long id, string owner, string schema, string name, string description, string result, int numArgs, string arguments, string signature, bool isSystem) :
			base(isSystem ? NodeKind.SystemStoredProcedure : NodeKind.StoredProcedure, owner, schema, name, description)
		{
			this.id = id;
			this.result = result;
			this.numArgs = numArgs;
			this.arguments = arguments;
			this.signature = signature;
			this.IsSystem = isSystem;
		}
	}
}
