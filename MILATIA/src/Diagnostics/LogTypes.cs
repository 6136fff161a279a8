/*
 * Defines the logging types: a status enum, plain structs for a log entry and a thread message,
 * and delegates for adding a tab page and writing a message into a text box.
 */
using System;

namespace MILATIA.Diagnostics {
    public delegate void AddNewTabPageDelegate(string id);

    public enum ELogStatus {
        Info = 0,
        Warning = 1,
        Error = 2,
        Success = 3,
        Deny = 4,
        Parent = 5,
        Trace = 6,
        None = 7,
        /// <summary>
        /// Undefined shares None's value 7, so the two compare equal and either name may print.
        /// </summary>
        Undefined = None
    }

    public struct LogElement {
        public string Text;
        public ELogStatus Status;
        public DateTime Time;
        public string[] Category;
    }

    public struct ThreadMessage {
        public string ThreadId;
        public string ThreadName;
        public string ThreadWriteMessage;
    }

    public delegate void WriteNewEntryInTextBox(System.Windows.Forms.TextBox tb, string message);
}
