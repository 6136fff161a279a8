/*
 * Carries the data the updater launch needs about one application: identity, version, file and
 * path, start arguments, language number, message and question switches, optional proxy settings
 * and three display strings. Highlander.Check reads each property and writes it into the updater
 * command line, so every value here ends up as one command-line argument or flag. The shorter
 * constructors fill the omitted values with defaults and pass everything to the twelve-parameter
 * constructor; the properties can also be set one by one after the parameterless constructor.
 */
using System;
using MILATIA.Net;

namespace MILATIA.Windows.Updater
{
    public class ProgramInfo
    {
        #region Constructors

        /// <summary>
        /// Leaves the strings other than the three display ones null, both switches false, Proxy
        /// null and SprachNr 0, unlike the chaining overloads, which use 4.
        /// </summary>
        public ProgramInfo()
        {
        }
        /// <summary>
        /// Defaults used by the shorter overloads: no proxy, null start arguments, language number
        /// 4, both switches false, and empty display strings. A null proxy makes Highlander pass
        /// /up:False.
        /// </summary>
        public ProgramInfo(string guid, string version, string fileName, string applicationPath)
            : this(null, guid, version, fileName, applicationPath, null, 4, false, false, "", "", "")
        {
        }

        public ProgramInfo(string guid, string version, string fileName, string applicationPath, string startArguments)
            : this(null, guid, version, fileName, applicationPath, startArguments, 4, false, false, "", "", "")
        {
        }
        /// <summary>
        /// An int literal such as 7 fits this short parameter, so it picks this overload rather
        /// than the string one; startArguments stays null.
        /// </summary>
        public ProgramInfo(string guid, string version, string fileName, string applicationPath, short sprachNr)
            : this(null, guid, version, fileName, applicationPath, null, sprachNr, false, false, "", "", "")
        {
        }
        public ProgramInfo(string guid, string version, string fileName, string applicationPath, bool noMessage, bool noQuestion)
            : this(null, guid, version, fileName, applicationPath, null, 4, noMessage, noQuestion, "", "", "")
        {
        }
        public ProgramInfo(string guid, string version, string fileName, string applicationPath, string startArguments, bool noMessage, bool noQuestion)
            : this(null, guid, version, fileName, applicationPath, startArguments, 4, noMessage, noQuestion, "", "", "")
        {
        }
        public ProgramInfo(string guid, string version, string fileName, string applicationPath, short sprachNr, bool noMessage, bool noQuestion)
            : this(null, guid, version, fileName, applicationPath, null, sprachNr, noMessage, noQuestion, "", "", "")
        {
        }
        public ProgramInfo(string guid, string version, string fileName, string applicationPath, string startArguments, short sprachNr)
            : this(null, guid, version, fileName, applicationPath, startArguments, sprachNr, false, false, "", "", "")
        {
        }
        /// <summary>
        /// The full set without a proxy; ImagePfad, BGColor and BGColorGB still come in empty.
        /// </summary>
        public ProgramInfo(string guid, string version, string fileName, string applicationPath, string startArguments, short sprachNr, bool noMessage, bool noQuestion)
            : this(null, guid, version, fileName, applicationPath, startArguments, sprachNr, noMessage, noQuestion, "", "", "")
        {
        }
        #region Constructors - with proxy
        /// <summary>
        /// Same set of overloads as above with a Proxy in front; Highlander reads its UseProxy,
        /// modes and credentials when building the command line.
        /// </summary>
        public ProgramInfo(Proxy proxy, string guid, string version, string fileName, string applicationPath)
            : this(proxy, guid, version, fileName, applicationPath, null, 4, false, false, "", "", "")
        {
        }
        public ProgramInfo(Proxy proxy, string guid, string version, string fileName, string applicationPath, string startArguments)
            : this(proxy, guid, version, fileName, applicationPath, startArguments, 4, false, false, "", "", "")
        {
        }
        public ProgramInfo(Proxy proxy, string guid, string version, string fileName, string applicationPath, short sprachNr)
            : this(proxy, guid, version, fileName, applicationPath, null, sprachNr, false, false, "", "", "")
        {
        }
        public ProgramInfo(Proxy proxy, string guid, string version, string fileName, string applicationPath, bool noMessage, bool noQuestion)
            : this(proxy, guid, version, fileName, applicationPath, null, 4, noMessage, noQuestion, "", "", "")
        {
        }
        public ProgramInfo(Proxy proxy, string guid, string version, string fileName, string applicationPath, string startArguments, bool noMessage, bool noQuestion)
            : this(proxy, guid, version, fileName, applicationPath, startArguments, 4, noMessage, noQuestion, "", "", "")
        {
        }
        public ProgramInfo(Proxy proxy, string guid, string version, string fileName, string applicationPath, short sprachNr, bool noMessage, bool noQuestion)
            : this(proxy, guid, version, fileName, applicationPath, null, sprachNr, noMessage, noQuestion, "", "", "")
        {
        }
        public ProgramInfo(Proxy proxy, string guid, string version, string fileName, string applicationPath, string startArguments, short sprachNr)
            : this(proxy, guid, version, fileName, applicationPath, startArguments, sprachNr, false, false, "", "", "")
        {
        }

        /// <summary>
        /// Only this constructor sets ImagePfad, BGColor and BGColorGB from arguments; Highlander
        /// passes them on as /img, /bgc and /bggb.
        /// </summary>
        public ProgramInfo(Proxy proxy, string guid, string version, string fileName, string applicationPath, string startArguments, short sprachNr, bool noMessage, bool noQuestion, string ImagePfad, string BGColor, string BGColorGB)
        {
            this._Proxy = proxy;
            this._Guid = guid;
            this._Version = version;
            this._FileName = fileName;
            this._ApplicationPath = applicationPath;
            this._StartArguments = startArguments;
            this._SprachNr = sprachNr;
            this._NoMessage = noMessage;
            this._NoQuestion = noQuestion;
            this._ImagePfad = ImagePfad;
            this._BGColor = BGColor;
            this._BGColorGB = BGColorGB;
        }
        public ProgramInfo(Proxy proxy, string guid, string version, string fileName, string applicationPath, string startArguments, short sprachNr, bool noMessage, bool noQuestion)
        {
            this._Proxy = proxy;
            this._Guid = guid;
            this._Version = version;
            this._FileName = fileName;
            this._ApplicationPath = applicationPath;
            this._StartArguments = startArguments;
            this._SprachNr = sprachNr;
            this._NoMessage = noMessage;
            this._NoQuestion = noQuestion;
            this._ImagePfad = ImagePfad;
            this._BGColor = BGColor;
            this._BGColorGB = BGColorGB;
        }

        #endregion
        #endregion

        #region Member

        /// <summary>
        /// The three display strings start empty rather than null, so their command-line arguments
        /// carry no value unless set.
        /// </summary>
        string _BGColorGB = "";
        string _BGColor = "";
        string _ImagePfad = "";
        bool _NoQuestion;
        bool _NoMessage;
        /// <summary>
        /// Fields without initializers stay null, false or 0 until a constructor or property sets
        /// them.
        /// </summary>
        string _ApplicationPath;
        Proxy _Proxy;
        string _Guid;
        string _Version;
        string _FileName;
        string _StartArguments;
        short _SprachNr;
        #endregion

        #region Properties
        public string BGColorGB
        {
            get { return _BGColorGB; }
            set { _BGColorGB = value; }
        }
        public string BGColor
        {
            get { return _BGColor; }
            set { _BGColor = value; }
        }
        public string ImagePfad
        {
            get { return _ImagePfad; }
            set { _ImagePfad = value; }
        }
        /// <summary>
        /// When true, Highlander adds the bare /noquestion flag; NoMessage does the same with
        /// /nomessage.
        /// </summary>
        public bool NoQuestion
        {
            get { return _NoQuestion; }
            set { _NoQuestion = value; }
        }
        public bool NoMessage
        {
            get { return _NoMessage; }
            set { _NoMessage = value; }
        }
        /// <summary>
        /// Sent as /path, while FileName is sent as /app.
        /// </summary>
        public string ApplicationPath
        {
            get { return _ApplicationPath; }
            set { _ApplicationPath = value; }
        }
        /// <summary>
        /// Null here and a Proxy whose UseProxy is false both lead to /up:False with no further
        /// proxy arguments.
        /// </summary>
        public Proxy Proxy
        {
            get { return _Proxy; }
            set { _Proxy = value; }
        }
        public string Guid
        {
            get { return _Guid; }
            set { _Guid = value; }
        }
        public string Version
        {
            get { return _Version; }
            set { _Version = value; }
        }
        public string FileName
        {
            get { return _FileName; }
            set { _FileName = value; }
        }
        /// <summary>
        /// A null or empty value makes Highlander skip the /params argument entirely.
        /// </summary>
        public string StartArguments
        {
            get { return _StartArguments; }
            set { _StartArguments = value; }
        }
        /// <summary>
        /// Written as /sprachid in decimal, e.g. 4 becomes "/sprachid:4".
        /// </summary>
        public short SprachNr
        {
            get { return _SprachNr; }
            set { _SprachNr = value; }
        }

        #endregion
    }
}
