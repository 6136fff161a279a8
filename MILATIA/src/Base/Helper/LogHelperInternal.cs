namespace MILATIA.Base.Helper
{
    /// <summary>
    /// Thread-Safe Singleton pattern implementation in C#
    /// http://msdn.microsoft.com/en-us/library/ff650316.aspx
    /// </summary>
    internal sealed class LogHelperInternal : ILogHelperInternal
    {
        /// <summary>
        /// Add des GUIs, um neue Log-Nachrichten zu erhalten.
        /// </summary>
        public event LogNewItemDelegate AddedNewLogItem;

        /// <summary>
        /// Sync-Object für Multi-Threading
        /// </summary>
        private static object syncRoot = new object();
        /// <summary>
        /// Volatile Instanz für Singleton-Pattern
        /// </summary>
        private static volatile LogHelperInternal instance;

        #region Level
        /// <summary>
        /// Until Level is set, this holds the enum's default value.
        /// </summary>
        private LogLevel _lLevel;

        /// <summary>
        /// Gibt das Level an, bis zu welchem alle Log-Nachrichten geloggt werden.
        /// </summary>
        public LogLevel Level
        {
            get { return _lLevel; }
            set { _lLevel = value; }
        }
        #endregion

        #region CTor

        private LogHelperInternal()
        { }

        #region Singleton-Pattern methods
        public static LogHelperInternal Instance
        {
            get
            {
                // Double Check: siehe http://msdn.microsoft.com/en-us/library/ff650316.aspx
                if (instance == null)
                {
                    // Double-checked lock. The volatile field makes sure no other thread sees an
                    // instance before it is fully constructed.
                    lock (syncRoot)
                    {
                        if (instance == null)
                        {
                            instance = new LogHelperInternal();
                        }
                    }
                }
                return instance;
            }
        }
        #endregion
        #endregion

        #region Events
        #region Methods
        /// <summary>
        /// Löst das Event AddedNewLogItem aus, wenn Level ausreichend ist.
        /// </summary>
        public void Add(string Message, string Category, LogLevel Level, object o)
        {
            // An item passes when its level is numerically at or below the configured one. Raising
            // Level lets more items through.
            if (Level <= _lLevel)
            {
                //Falls ein GUI registriert ist
                if (AddedNewLogItem != null)
                {
                    // The item is only built when a handler is registered, so filtered or
                    // unobserved calls cost almost nothing.
                    LogItem lItem = new LogItem();
                    lItem.Category = Category;
                    lItem.Level = Level;
                    lItem.Message = Message;
                    lItem.ObjectToLog = o;

                    // Handlers run synchronously on the caller's thread.
                    AddedNewLogItem(lItem);
                }
            }
        }
        #endregion
        #endregion
    }
}
