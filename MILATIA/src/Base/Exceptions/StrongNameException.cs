/*
 * Builds a two-part error message for strong-name checks on assemblies. The three-argument
 * constructor passes a code-based prefix to the base exception and stores the code and the two
 * assemblies. The Message override then appends a sentence built from those fields. The other
 * constructors leave the fields at their defaults, so what gets appended depends on the default
 * code.
 */
using System;
using System.Reflection;
//
using MILATIA.Enums;

namespace MILATIA.Base.Exceptions
{
    /// <summary>
    /// Diese Exception hält alle Fehlermeldungen, die während der Überprüfung von starken Namen in reflektierten Assemblies auftreten.
    /// </summary>
    public class StrongNameException : Exception
    {
        EError _errCode;
        Assembly _ass1;
        Assembly _ass2;

        /// <summary>
        /// Wirft eine StrongNameException ohne Fehlermeldung.
        /// </summary>
        public StrongNameException()
            : base()
        {
        }

        /// <summary>
        /// Wirft eine StrongNameException mit <paramref name="msg"/> als Fehlermeldung.
        /// </summary>
        /// <param name="msg">Die zu zeigende Fehlermeldung</param>
        public StrongNameException(string msg)
            : base(msg)
        { }

        public StrongNameException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Wirft eine StrongNameException. Im Message-Text sind die vollständigen Namen beider Assemblies enthalten.
        /// </summary>
        public StrongNameException(EError errCode, Assembly ass1, Assembly ass2)
            : this(StrongNameException.GetMessage(errCode))
        {
            // These fields are assigned after the base constructor has stored the prefix; this
            // works because Message reads them only when it is called.
            _errCode = errCode;
            _ass1 = ass1;
            _ass2 = ass2;
        }

        /// <summary>
        /// Always appends " - " plus the instance text, even when that text is empty, giving e.g.
        /// "[n]: Different strong names - Die Assemblies A und B ...".
        /// </summary>
        public override string Message
        {
            get
            {
                return base.Message + " - " + this.GetMessage();
            }
        }

        private string GetMessage()
        {
            string message = "";

            // Codes other than the two handled cases leave the text empty.
            switch (this._errCode)
            {
                case EError.NoStrongName:
                    // A null assembly is shown as "<unknown>" rather than throwing.
                    message = string.Format("Das Assembly {0} hat keinen starken Namen",
                        this._ass1 == null ? "<unknown>" : this._ass1.FullName);
                    break;
                case EError.DifferentStrongNames:
                    message = string.Format("Die Assemblies {0} und {1} haben unterschiedliche starke Namen.",
                        this._ass1 == null ? "<unknown>" : this._ass1.FullName,
                        this._ass2 == null ? "<unknown>" : this._ass2.FullName);
                    break;
            }

            return message;
        }

        private static string GetMessage(EError errCode)
        {
            // Prefixes the numeric value of the code in brackets, e.g. "[n]: ".
            string errorMessage = "[" + ((int)errCode).ToString() + "]: ";
            switch (errCode)
            {
                case EError.NoStrongName:
                    errorMessage += "No strong name";
                    break;
                case EError.DifferentStrongNames:
                    errorMessage += "Different strong names";
                    break;
                default:
                    // A non-default code that is not handled yields only the bracketed prefix.
                    if (errCode == default(EError))
                    {
                        errorMessage += "No code specified";
                    }
                    break;
            }
            return errorMessage;
        }
    }
}
