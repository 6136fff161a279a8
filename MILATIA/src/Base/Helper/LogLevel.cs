/*
 * Log detail levels; higher numbers mean more detailed logging, from Off upward.
 */
namespace MILATIA.Base.Helper
{
    public enum LogLevel
    {
        Off = 0,
        Error = 1,
        Warning = 2,
        Timeing = 3,
        Info = 4,
        Verbose = 5
    }
}
