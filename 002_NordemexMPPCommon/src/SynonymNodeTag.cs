/*
 * Makes a TableNodeTag with kind Synonym and zero columns, and records the refDB, refOwner and
 * refTable the synonym points to, copied as given.
 */
namespace Nordemex.MPP.Common
{
	public class SynonymNodeTag : TableNodeTag
	{
		public string refDB = string.Empty;
		public string refOwner = string.Empty;
		public string refTable = string.Empty;

		public SynonymNodeTag(long id, string owner, string schema, string name, string description, string refDB, string refOwner, string refTable)
			: base(id, owner, schema, name, description, 0, -1, -1, null, null)
		{
			kind = NodeKind.Synonym;
			this.refDB = refDB;
			this.refOwner = refOwner;
			this.refTable = refTable;
		}
	}
}
