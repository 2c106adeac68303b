/*
 * Makes a ViewNodeTag and resets its kind to MaterializedView after the view constructor has set
 * View.
 */
namespace Nordemex.MPP.Common
{
	public class MaterializedViewNodeTag : ViewNodeTag
	{
		public MaterializedViewNodeTag(long id, string owner, string schema, string name, string description, int columnCount, int distributeOnCount)
			: base(id, owner, schema, name, description, columnCount)
		{
			kind = NodeKind.MaterializedView;
		}
	}
}
