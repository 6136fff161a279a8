/*
 * Routes log items raised through LogHelper's AddedNewLogItem event to System.Diagnostics.Trace,
 * with LogItem carrying the message, category, level and an attached object.
 */
using System.Diagnostics;
using System.Collections.Generic;

namespace MILATIA.Base.Helper
{
    public class LogHelperListener
    {
        private List<LogItem> _lItems = new List<LogItem>();

        public LogHelperListener()
        {
            // Subscribing in the constructor means each listener instance writes every later item
            // once, so two instances produce duplicate trace lines.
            LogHelper.AddedNewLogItem += new LogNewItemDelegate(LogHelper_AddedNewLogItem);
        }

       

        void LogHelper_AddedNewLogItem(LogItem Item)
        {
            // Writes "Level: Message" under the item's category; ObjectToLog is not written.
            Trace.WriteLine(Item.Level + ": " + Item.Message, Item.Category);
        }
    }

    public class LogItem
    {
        private string _message = "";
        private string _category = "";
        private LogLevel _level = LogLevel.Info;
        private object _objectToLog = null;

        public LogItem()
        {

        }

        public string Message
        {
            get { return _message; }
            set { _message = value; }
        }
        public string Category
        {
            get { return _category; }
            set { _category = value; }
        }
        public LogLevel Level
        {
            get { return _level; }
            set { _level = value; }
        }

        public object ObjectToLog
        {
            get
            {
                return _objectToLog;
            }
            set
            {
                _objectToLog = value;
            }
        }
    }
}
