/*
 * Tags a UniqueKey node named ukName and keeps the caller's column list itself, not a copy.
 */
using System.Collections.Generic;

namespace Nordemex.MPP.Common
{
	public class UKNodeTag : NodeTag
	{
		/// <summary>
		/// Stays null if the constructor receives null.
		/// </summary>
		public List<SchemaEntities.PKColumnInfo> columns;
		public string ukName = string.Empty;

		public UKNodeTag(string ukName, List<SchemaEntities.PKColumnInfo> columns, string description)
			: base(NodeKind.UniqueKey, string.Empty, string.Empty, ukName, description)
		{
			this.ukName = ukName;
			this.columns = columns;
		}
	}
}
