namespace MILATIA.Base.Helper
{
    /// <summary>
    /// Singleton
    /// </summary>
    public static class LogHelper
    {
        /// <summary>
        /// Bei Eintrag wird neues Event angelegt.
        /// </summary>
        public static void CreateEvent()
        {
            //Neues LogItem wird festgehalten und an GUI geleitet
            LogHelperInternal.Instance.AddedNewLogItem += new LogNewItemDelegate(Instance_AddedNewLogItem);
        }

        #region Events
        /// <summary>
        /// Add des GUIs, um neue Log-Nachrichten zu erhalten.
        /// </summary>
        public static event LogNewItemDelegate AddedNewLogItem;
        #endregion

        #region Properties
        #region Level
        /// <summary>
        /// Legt das Level fest, ab der Log-Nachrichten geschrieben werden.
        /// </summary>
        public static LogLevel Level
        {
            // Level is shared by all callers through the single internal instance.
            get { return LogHelperInternal.Instance.Level; }
            set { LogHelperInternal.Instance.Level = value; }
        }
        #endregion
        #endregion

        #region Methods
        /// <summary>
        /// Fügt der Log-Datei ein neues Item hinzu.
        /// </summary>
        public static void Add(string Message)
        {
            // Overloads without a level log at Info. A missing category or object is passed on as
            // null.
            LogHelperInternal.Instance.Add(Message, null, LogLevel.Info, null);
        }

        /// <summary>
        /// Fügt der Log-Datei ein neues Item hinzu.
        /// </summary>
        /// <param name="Message">Log-Nachricht</param>
        /// <param name="o">Objekt, das geloggt werden soll</param>
        public static void Add(string Message, object o)
        {
            LogHelperInternal.Instance.Add(Message, null, LogLevel.Info, o);
        }

        /// <summary>
        /// Fügt der Log-Datei ein neues Item hinzu.
        /// </summary>
        public static void Add(string Message, string Category)
        {
            LogHelperInternal.Instance.Add(Message, Category, LogLevel.Info, null);
        }

        /// <summary>
        /// Fügt der Log-Datei ein neues Item hinzu.
        /// </summary>
        public static void Add(string Message, string Category, object o)
        {
            LogHelperInternal.Instance.Add(Message, Category, LogLevel.Info, o);
        }

        /// <summary>
        /// Fügt der Log-Datei ein neues Item hinzu.
        /// </summary>
        public static void Add(LogLevel Level, string Message)
        {
            // Same as Add(string, LogLevel). Only the parameter order differs.
            LogHelperInternal.Instance.Add(Message, null, Level, null);
        }

        /// <summary>
        /// Fügt der Log-Datei ein neues Item hinzu.
        /// </summary>
        public static void Add(string Message, LogLevel Level)
        {
            LogHelperInternal.Instance.Add(Message, null, Level, null);
        }

        /// <summary>
        /// Fügt der Log-Datei ein neues Item hinzu.
        /// </summary>
        public static void Add(string Message, LogLevel Level, object o)
        {
            LogHelperInternal.Instance.Add(Message, null, Level, o);
        }

        /// <summary>
        /// Fügt der Log-Datei ein neues Item hinzu.
        /// </summary>
        public static void Add(string Message, LogLevel Level, string Category)
        {
            LogHelperInternal.Instance.Add(Message, Category, Level, null);
        }

        /// <summary>
        /// Fügt der Log-Datei ein neues Item hinzu.
        /// </summary>
        public static void Add(string Message, LogLevel Level, string Category, object o)
        {
            LogHelperInternal.Instance.Add(Message, Category, Level, o);
        }
        #endregion

        /// <summary>
        /// Löst das Event AddedNewLogItem aus.
        /// </summary>
        internal static void Instance_AddedNewLogItem(LogItem Item)
        {
            //Falls ein GUI registriert ist
            if (AddedNewLogItem != null)
            {
                // Only reached after CreateEvent has hooked this method to the internal event.
                // Without that call no item arrives here. Each CreateEvent call adds one more
                // hook, so calling it twice delivers every item twice. Once hooked, the internal
                // helper builds items even when nobody is subscribed here.
                AddedNewLogItem(Item);
            }
        }
    }
}
