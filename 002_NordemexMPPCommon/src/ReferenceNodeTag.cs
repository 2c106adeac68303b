/*
 * Tags a Reference node named after the foreign key and holds both sides of the link: the local
 * fkField columns, the referenced pkDB, pkOwner, pkTable and pkField, and the onUpdate and
 * onDelete strings.
 */
using System.Collections.Generic;

namespace Nordemex.MPP.Common
{
	public class ReferenceNodeTag : NodeTag
	{
		public string fkName = string.Empty;
		public List<string> fkField = new List<string>();
		public string pkDB = string.Empty;
		public string pkOwner = string.Empty;
		public string pkTable = string.Empty;
		public List<string> pkField = new List<string>();
		public string onUpdate = string.Empty;
		public string onDelete = string.Empty;

		public ReferenceNodeTag(string fkName, List<string> fkField, string pkDB, string pkOwner, 
			string pkTable, List<string> pkField, string onUpdate, string onDelete, string description)
			: base(NodeKind.Reference, string.Empty, string.Empty, fkName, description)
		{
			this.fkName = fkName;
			// The lists are stored by reference, not copied, so later changes made by the caller
			// show here; a null argument replaces the empty default list with null.
			this.fkField = fkField;
			this.pkDB = pkDB;
			this.pkOwner = pkOwner;
			this.pkTable = pkTable;
			this.pkField = pkField;

			this.onUpdate = onUpdate;
			this.onDelete = onDelete;
		}
	}
}
