/*
 * Tags one organize-on column with its position in sequence.
 */
namespace Nordemex.MPP.Common
{
	public class OrganizeColumnNodeTag : NodeTag
	{
		public int sequence;

		public OrganizeColumnNodeTag(int sequence, string name, string description)
			: base(NodeKind.OrganizeOnColumn, string.Empty, string.Empty, name, description)
		{
			this.sequence = sequence;
		}

		/// <summary>
		/// True when sequence is below zero or Name is null or empty; sequence 0 with a name gives
		/// false.
		/// </summary>
		public bool IsRandom { get { return (sequence < 0 || string.IsNullOrEmpty(Name)); } }
	}
}
