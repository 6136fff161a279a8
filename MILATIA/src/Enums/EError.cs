namespace MILATIA.Enums
{
    /// <summary>
    /// Error codes of StrongNameException; the number is the "[n]: " prefix of its message.
    /// </summary>
    public enum EError
    {
        None = 0,
        NoStrongName = 1,
        DifferentStrongNames = 2,
        srvErrFNK_AssemblyMismatch = 3,
        srvErrFNK_AssemblyUnsigned = 4
    }
}
