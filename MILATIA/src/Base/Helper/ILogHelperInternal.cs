/*
 * Internal interface exposing an event raised when a new log item is added.
 */
namespace MILATIA.Base.Helper
{
    interface ILogHelperInternal
    {
        event LogNewItemDelegate AddedNewLogItem;
    }
}
