/*
 * Makes a UKNodeTag over the same column list, then relabels it with kind Index after
 * construction.
 */
using System;
using System.Collections.Generic;

namespace Nordemex.MPP.Common
{
	public class IndexNodeTag : UKNodeTag
	{
		public IndexNodeTag(string name, List<SchemaEntities.PKColumnInfo> columns, string description)
			: base(name, columns, description)
		{
			kind = NodeKind.Index;
		}
	}
}
