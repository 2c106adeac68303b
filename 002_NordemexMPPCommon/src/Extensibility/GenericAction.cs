/*
 * Actions a generic extension can request; None is the only member.
 */
namespace Nordemex.MPP.Common.Extensibility
{
    public enum GenericAction
    {
        None,
    }
}
