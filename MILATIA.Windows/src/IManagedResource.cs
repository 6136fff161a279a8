namespace MILATIA.Windows
{
    /// <summary>
    /// A resource that a control owns (see IManagedControl.Resource).
    /// </summary>
    public interface IManagedResource
    {
    }
}
