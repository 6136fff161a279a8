using System;
using MILATIA.Configuration;

namespace MILATIA.NemoKat.Config
{
    /// <summary>
    /// Klasse für die Konfiguration der Fehlerberichte
    /// </summary>
    [Serializable]
    [ConfigureClass]
    public class ErrorReport
    {
        #region Private Variablen
        /// <summary>
        /// Every setting is kept as a string, so "True" and "False" are text. Whoever reads these
        /// values must parse them, and an unparsable value is not caught here.
        /// </summary>
        private string _emailto = "error_reports@mailhost.example";
        private string _ContactInfo = "Sample Company 0000/000000";
        /// <summary>
        /// The defaults mean only file logging is on. E-mail, event log, snapshots, dialog and
        /// killing the app stay off until the configuration turns them on.
        /// </summary>
        private string _SendEmail = "False";
        private string _LogToFile = "True";
        private string _LogToEventLog = "False";
        private string _TakeSnapshot = "False";
        private string _DisplayDialog = "False";
        private string _EmailScreenshort = "False";
        private string _KillAppOnException = "False";
        private string _IgnoreDebug = "False";
        private string _Smtp = "mail.mailhost.example";         
        #endregion

        #region Public Properties
        [ConfigureProperty("Smtp")]
        public String Smtp
        {
            get { return _Smtp; }
            set { _Smtp = value; }
        }
        [ConfigureProperty("IgnoreDebug")]
        public String IgnoreDebug
        {
            get { return _IgnoreDebug; }
            set { _IgnoreDebug = value; }
        }

        [ConfigureProperty("KillAppOnException")]
        public String KillAppOnException
        {
            get { return _KillAppOnException; }
            set { _KillAppOnException = value; }
        }

        /// <summary>
        /// The key and property name both use "Screenshort". Renaming either one breaks the match
        /// with existing configuration entries.
        /// </summary>
        [ConfigureProperty("EmailScreenshort")]
        public String EmailScreenshort
        {
            get { return _EmailScreenshort; }
            set { _EmailScreenshort = value; }
        }

        [ConfigureProperty("DisplayDialog")]
        public String DisplayDialog
        {
            get { return _DisplayDialog; }
            set
            {
                _DisplayDialog = value;
            }
        }
        [ConfigureProperty("TakeSnapshot")]
        public String TakeSnapshot
        {
            get { return _TakeSnapshot; }
            set
            {
                _TakeSnapshot = value;
            }
        }

        /// <summary>
        /// The configuration key is spelled "LogToEventLof", unlike the property name. A settings
        /// entry must use this exact key to be picked up.
        /// </summary>
        [ConfigureProperty("LogToEventLof")]
        public String LogToEventLog
        {
            get { return _LogToEventLog; }
            set
            {
                _LogToEventLog = value;
            }
        }

        [ConfigureProperty("LogToFile")]
        public String LogToFile
        {
            get { return _LogToFile; }
            set
            {
                _LogToFile = value;
            }
        }

        [ConfigureProperty("SendEmail")]
        public String SendEmail
        {
            get { return _SendEmail; }
            set
            {
                _SendEmail = value;
            }
        }

        [ConfigureProperty("ContactInfo")]
        public String ContactInfo
        {
            get { return _ContactInfo; }
            set
            {
                _ContactInfo = value;
            }
        }

        [ConfigureProperty("Emailto")]
        public String Emailto
        {
            get { return _emailto; }
            set
            {
                _emailto = value;
            }
        }
        #endregion

    }


}
