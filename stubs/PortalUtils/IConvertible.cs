// Stand-in for PORTAL.UTILS.IConvertible from an outside library that can't be had: the contract of
// the converter that MsOra.ORADB's callers hand in to convert strings on their way in and out of the
// database (MsOra skips it for N... columns). The caller implements it; nothing here does.
namespace PORTAL.UTILS
{
    public interface IConvertible
    {
        string Convert(string value);
    }
}
