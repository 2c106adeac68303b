/*
 * Tags one distribute-on column with its position in sequence.
 */
namespace Nordemex.MPP.Common
{
	public class DistribColumnNodeTag : NodeTag
	{
		public int sequence;

		public DistribColumnNodeTag(int sequence, string name, string description)
			: base(NodeKind.DistributeOnColumn, string.Empty, string.Empty, name, description)
		{
			this.sequence = sequence;
		}

		/// <summary>
		/// True when sequence is below zero or Name is null or empty; for example, sequence -1
		/// gives true whatever the name.
		/// </summary>
		public bool IsRandom { get { return (sequence < 0 || string.IsNullOrEmpty(Name)); } }
	}
}
