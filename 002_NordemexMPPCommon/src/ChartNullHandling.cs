/*
 * Lists the choices chart code can make for null values, with one member for each choice.
 */
namespace Nordemex.MPP.Common
{
	public enum ChartNullHandling
	{
		AddToMin,
		AddToMax,
		FilterOut,
		BelowMin,
		AboveMax,
		Nvl,
		None
	}
}
