/*
 * Tags a FileSpace node and keeps its numeric id beside the base NodeTag data.
 */
namespace Nordemex.MPP.Common
{
	public class FileSpaceNodeTag : NodeTag
	{
		public long id;
		
		public FileSpaceNodeTag(long id, string owner, string schema, string name, string description)
			: base(NodeKind.FileSpace, owner, schema, name, description)
		{
			this.id = id;
		}
	}
}
