using System;
using System.Runtime.Serialization;
//

namespace MILATIA.Base.Exceptions
{
    /// <summary>
    /// Der DAL wirft bei Ausführung von ungültigen Operationen eine DalRuntimeException.
    /// Alle von außerhalb verfügbaren Methoden validieren die übergebenen Parameter vor der Ausführung der Operation und im Falle ungültiger Werte wird eine solche Exception geworden.
    /// Die Exception enthält eine vollständige Fehlerbeschreibung.
    /// </summary>
    public class DalRuntimeException : ApplicationException
    {
        /// <summary>
        /// Erstellt eine neue Instanz der <see cref="DalRuntimeException"/>.
        /// </summary>
        public DalRuntimeException()
            : base()
        {
        }

        /// <summary>
        /// The message should carry the complete error description, since callers rely on it to
        /// explain the invalid operation.
        /// </summary>
        public DalRuntimeException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Keeps the original cause available through InnerException.
        /// </summary>
        public DalRuntimeException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Lets the exception be rebuilt during deserialization, e.g. when it crosses a remoting or
        /// app-domain boundary.
        /// </summary>
        protected DalRuntimeException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }
    }
}
