/*
 * Lists eight transfer states, from NONE at zero to Connected at seven.
 */
namespace MILATIA.DITS {
    public enum EDITSStatus {
        NONE = 0,
        Transferring = 1,
        Completed = 2,
        Error = 3,
        Cancelled = 4,
        Paused = 5,
        Connecting = 6,
        Connected = 7
    }
}
