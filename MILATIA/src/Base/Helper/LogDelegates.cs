/*
 * Delegate type used for handlers of newly added log items.
 */
namespace MILATIA.Base.Helper
{
    public delegate void LogNewItemDelegate(LogItem Item);
}
