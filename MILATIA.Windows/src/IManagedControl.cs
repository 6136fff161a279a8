/*
 * Declares a control contract whose only member is a read-only IManagedResource.
 */
namespace MILATIA.Windows
{
    public interface IManagedControl
    {
        IManagedResource Resource { get; }
    }
}
