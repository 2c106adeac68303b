/*
 * Handler signature for IGenericExtension.PerformAction, carrying GenericActionRequiredEventArgs
 * to subscribers.
 */
namespace Nordemex.MPP.Common.Extensibility
{
    public delegate void GenericActionRequiredDelegate(object sender, GenericActionRequiredEventArgs e);
}
