/*
 * Extends IQAExtension3 with whether the extension's menu appears at top level, and under which
 * title.
 */
namespace Nordemex.MPP.Common.Extensibility
{
    public interface IQAExtension4 : IQAExtension3 
    {
        bool IsTopLevelMenu { get; }
        string TopLevelMenuTitle { get; }
        string VersionDependentTopLevelMenuTitle { get; }
    }
}
