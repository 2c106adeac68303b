/*
 * Handler signature for IQAExtension.PerformAction, passing ActionRequiredEventArgs to
 * subscribers.
 */
namespace Nordemex.MPP.Common.Extensibility
{
    public delegate void ActionRequiredDelegate(object sender, ActionRequiredEventArgs e);
}
