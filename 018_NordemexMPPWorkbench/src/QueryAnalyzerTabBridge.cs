using System.Reflection;
using Nordemex.MPP.Common.Extensibility;

namespace Nordemex.MPP.Workbench
{
    /// <summary>
    /// Lets the DDL editor and Script DB hand a script to a query window while the analyzer's own
    /// HandleCreateQueryTabAction (frmQueryAnalyzer.Extensions) is not in the build yet. Once it is, the
    /// instance method is the one called and this class can go.
    /// </summary>
    internal static class QueryAnalyzerTabBridge
    {
        internal static void HandleCreateQueryTabAction(this frmQueryAnalyzer analyzer, ActionRequiredEventArgs e)
        {
            MethodInfo handler = typeof(frmQueryAnalyzer).GetMethod("HandleCreateQueryTabAction",
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new[] { typeof(ActionRequiredEventArgs) }, null);
            handler.Invoke(analyzer, new object[] { e });
        }
    }
}
