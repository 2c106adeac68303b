/*
 * Feature levels for generic extensions; Base, value zero, is the only member.
 */
namespace Nordemex.MPP.Common.Extensibility
{
    public enum GenericExtensionFeatures
    {
        Base = 0
    }
}
