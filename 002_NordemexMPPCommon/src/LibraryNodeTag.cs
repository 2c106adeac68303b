/*
 * Makes an SPNodeTag with kind Library; result, arguments and signature are empty, numArgs is 0,
 * and dependencies is kept as given.
 */
namespace Nordemex.MPP.Common
{
	public class LibraryNodeTag : SPNodeTag
	{
		public string dependencies = string.Empty;
		public LibraryNodeTag(long id, string owner, string schema, string name, string description, bool automaticLoad, string dependencies)
			: base(id, owner, schema, name, description, string.Empty, 0, string.Empty, string.Empty, false)
		{

			kind = NodeKind.Library;
			this.dependencies = dependencies;
		}
	}
}
