/*
 * Holds one column's metadata for a tree node; it passes empty owner and schema strings to the
 * base, and the constructor copies every field as given.
 */
namespace Nordemex.MPP.Common
{
	public class ColumnNodeTag : NodeTag
	{
		public string type = string.Empty;
		public bool isPrimaryKey = false;
		/// <summary>
		/// notNull is kept as a string exactly as passed, not turned into a flag.
		/// </summary>
		public string notNull = string.Empty;
		public string defValue = string.Empty;
		public int attNumber;
		public int pkIndex = -1;

		public ColumnNodeTag(string name, string type, string notNull, string defValue, bool isPrimaryKey, string description, int attNumber, int pkIndex)
			: base(NodeKind.Column, string.Empty, string.Empty, name, description)
		{
			this.type = type;
			this.notNull = notNull;
			this.defValue = defValue;
			this.isPrimaryKey = isPrimaryKey;
			this.attNumber = attNumber;
			this.pkIndex = pkIndex;
		}
	}
}
