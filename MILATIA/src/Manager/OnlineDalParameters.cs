using System;

namespace MILATIA.Manager
{
    /// <summary>
    /// Dataholder for business logic user information
    /// </summary>
    public class OnlineDalParameters
    {
        #region Properties

		/// <summary>
		/// Every member of this class is a field with a plain getter and setter. There is no
		/// validation, no change notification and no locking, so an instance shared between
		/// requests can be read and written concurrently without any synchronisation here.
		/// </summary>
		private short _KATNR;
		/// <summary>
		/// categorie id of parts (parts/damage/footnote)
		/// </summary>
		public short KATNR
		{
		  get {return this._KATNR;}
		  set{ this._KATNR = value;}
		}

        private short _KATTYP;
        /// <summary>
        /// get or sets the category typ
        /// </summary>
        public short KATTYP
        {
          get {return this._KATTYP;}
          set{ this._KATTYP = value;}
        }

        private short _FLTNR;
        /// <summary>
        /// get or sets the filter id
        /// </summary>
        public short FLTNR
        {
          get {return this._FLTNR;}
          set{ this._FLTNR = value;}
        }

        private short _FLTTYP;
        /// <summary>
        /// get or sets the filter typ
        /// </summary>
        public short FLTTYP
        {
          get {return this._FLTTYP;}
          set{ this._FLTTYP = value;}
        }

        /// <summary>
        /// Display switches in this class are shorts, not bools. The setters store any value, so
        /// readers must agree on what nonzero, negative or values above 1 mean. Every switch starts
        /// at 0 on a new instance.
        /// </summary>
        private short _SHOW_AW;
        /// <summary>
        /// get or sets the show a/w flag
        /// </summary>
        public short SHOW_AW
        {
          get {return this._SHOW_AW;}
          set{ this._SHOW_AW = value;}
        }

        private short _SHOW_TD;
        /// <summary>
        /// get or sets the show technical data flag
        /// </summary>
        public short SHOW_TD
        {
          get {return this._SHOW_TD;}
          set{ this._SHOW_TD = value;}
        }

        /// <summary>
        /// String members start as null, not as an empty string. Callers must check for null before
        /// using them, for example when concatenating or comparing.
        /// </summary>
        private string _MATCH;
        /// <summary>
        /// get or sets the Account no.
        /// </summary>
        public string MATCH
        {
          get {return this._MATCH;}
          set{ this._MATCH = value;}
        }

        private short _SHOW_FRREG;
        /// <summary>
        /// true if frame must be displayed of external registration
        /// </summary>
        public short SHOW_FRREG
        {
          get {return this._SHOW_FRREG;}
          set{ this._SHOW_FRREG = value;}
        }

        private string _WWW;
        /// <summary>
        /// get or sets the show www flag
        /// </summary>
        public string WWW
        {
          get {return this._WWW;}
          set{ this._WWW = value;}
        }

        private short _REFID;
        /// <summary>
        /// get or sets the reference dataset id
        /// </summary>
        public short REFID
        {
          get {return this._REFID;}
          set{ this._REFID = value;}
        }

        private short _SPRACHNR;
        /// <summary>
        /// get or sets the language reference id
        /// </summary>
        public short SPRACHNR
        {
          get {return this._SPRACHNR;}
          set{ this._SPRACHNR = value;}
        }

        private string _WKZ;
        /// <summary>
        /// get or sets the country reference
        /// </summary>
        public string WKZ
        {
          get {return this._WKZ;}
          set{ this._WKZ = value;}
        }

        private string _VENDOR_TD;
        /// <summary>
        /// get or sets the technical data vendor
        /// </summary>
        public string VENDOR_TD
        {
          get {return this._VENDOR_TD;}
          set{ this._VENDOR_TD = value;}
        }

        private short _SHOW_INSP;
        /// <summary>
        /// true if frame must be displayed of inspection
        /// </summary>
        public short SHOW_INSP
        {
          get {return this._SHOW_INSP;}
          set{ this._SHOW_INSP = value;}
        }

        private short _SHOW_REFKRIT;
        /// <summary>
        /// true if reference criteria must be displayed
        /// </summary>
        public short SHOW_REFKRIT
        {
          get {return this._SHOW_REFKRIT;}
          set{ this._SHOW_REFKRIT = value;}
        }

        private short _LOGINTYP;
        /// <summary>
        /// login type
        /// </summary>
        public short LOGINTYP
        {
          get {return this._LOGINTYP;}
          set{ this._LOGINTYP = value;}
        }

        private short _SHOW_USER;
        /// <summary>
        /// show user frame
        /// </summary>
        public short SHOW_USER
        {
          get {return this._SHOW_USER;}
          set{ this._SHOW_USER = value;}
        }
        
        private short _AKTIV;
        /// <summary>
        /// succesfull login
        /// </summary>
        public short AKTIV
        {
          get {return this._AKTIV;}
          set{ this._AKTIV = value;}
        }

        private short _SHOW_FRLOGIN;
        /// <summary>
        /// show login frame
        /// </summary>
        public short SHOW_FRLOGIN
        {
          get {return this._SHOW_FRLOGIN;}
          set{ this._SHOW_FRLOGIN = value;}
        }

        private short _SHOW_PREIS;
        /// <summary>
        /// show prices
        /// </summary>
        public short SHOW_PREIS
        {
          get {return this._SHOW_PREIS;}
          set{ this._SHOW_PREIS = value;}
        }

        private short _SHOW_TK;
        /// <summary>
        /// TK mode
        /// </summary>
        public short SHOW_TK
        {
          get {return this._SHOW_TK;}
          set{ this._SHOW_TK = value;}
        }

        private short _SHOW_HIST;
        /// <summary>
        /// show history of reference
        /// </summary>
        public short SHOW_HIST
        {
          get {return this._SHOW_HIST;}
          set{ this._SHOW_HIST = value;}
        }

        /// <summary>
        /// Stored as raw text. It is neither checked nor combined with BILD_URL or URLPATH here.
        /// </summary>
        private string _ETS_URL;
        /// <summary>
        /// ETS URL for inspection mask
        /// </summary>
        public string ETS_URL
        {
          get {return this._ETS_URL;}
          set{ this._ETS_URL = value;}
        }

        /// <summary>
        /// This is the only nullable number in the class. Null means no value has been set and must
        /// stay distinct from 0, which is a valid short value, so compare with HasValue rather than
        /// with 0.
        /// </summary>
        private System.Nullable<short> _HKATNR;
        /// <summary>
        /// main category
        /// </summary>
        public System.Nullable<short> HKATNR
        {
          get {return this._HKATNR;}
          set{ this._HKATNR = value;}
        }

        private string _STARTPAGE;
        /// <summary>
        /// Startpage
        /// </summary>
        public string STARTPAGE
        {
          get {return this._STARTPAGE;}
          set{ this._STARTPAGE = value;}
        }

        private short _SHOW_FRKTYP;
        /// <summary>
        /// category typ
        /// </summary>
        public short SHOW_FRKTYP
        {
          get {return this._SHOW_FRKTYP;}
          set{ this._SHOW_FRKTYP = value;}
        }

        private short _ORDINFO_ID;
        /// <summary>
        /// info button for order
        /// </summary>
        public short ORDINFO_ID
        {
          get {return this._ORDINFO_ID;}
          set{ this._ORDINFO_ID = value;}
        }

        private short _DEMO;
        /// <summary>
        /// demo user
        /// </summary>
        public short DEMO
        {
          get {return this._DEMO;}
          set{ this._DEMO = value;}
        }

        private short _BSKINFO_ID;
        /// <summary>
        /// info button for billing
        /// </summary>
        public short BSKINFO_ID
        {
          get {return this._BSKINFO_ID;}
          set{ this._BSKINFO_ID = value;}
        }
        
        private string _NAME;
        /// <summary>
        /// name of user
        /// </summary>
        public string NAME
        {
          get {return this._NAME;}
          set{ this._NAME = value;}
        }
        
        private short _SHOW_FLTSEL;
        /// <summary>
        /// show filter selection
        /// </summary>
        public short SHOW_FLTSEL
        {
          get {return this._SHOW_FLTSEL;}
          set{ this._SHOW_FLTSEL = value;}
        }
        
        private short _SHOW_EINSPSEL;
        /// <summary>
        /// show filter selection Einsptypen
        /// </summary>
        public short SHOW_EINSPSEL
        {
          get {return this._SHOW_EINSPSEL;}
          set{ this._SHOW_EINSPSEL = value;}
        }

        /// <summary>
        /// LKZ and WKZ are separate strings with the same summary. Setting one does not change the
        /// other.
        /// </summary>
        private string _LKZ;
        /// <summary>
        /// country reference
        /// </summary>
        public string LKZ
        {
          get {return this._LKZ;}
          set{ this._LKZ = value;}
        }
        
        private short _PFLTNR_KHER;
        /// <summary>
        /// filter for footnote qualification
        /// </summary>
        public short PFLTNR_KHER
        {
          get {return this._PFLTNR_KHER;}
          set{ this._PFLTNR_KHER = value;}
        }
        
        private short _PFLTNR_KMOD;
        /// <summary>
        /// filter for footnote modus
        /// </summary>
        public short PFLTNR_KMOD
        {
          get {return this._PFLTNR_KMOD;}
          set{ this._PFLTNR_KMOD = value;}
        }

        private string _BILD_URL;
        /// <summary>
        /// Image Settings for Inspection
        /// </summary>
        public string BILD_URL
        {
          get {return this._BILD_URL;}
          set{ this._BILD_URL = value;}
        }

        private short _SHOW_ORDSEL;
        /// <summary>
        /// show damage order for 
        /// </summary>
        public short SHOW_ORDSEL
        {
          get {return this._SHOW_ORDSEL;}
          set{ this._SHOW_ORDSEL = value;}
        }

        /// <summary>
        /// Despite the SHOW_ prefix, the summary describes this field as a maximum count rather
        /// than an on/off switch. Values other than 0 and 1 are therefore meaningful here.
        /// </summary>
        private short _SHOW_TKUNI;
        /// <summary>
        /// max number of tk groups for 
        /// </summary>
        public short SHOW_TKUNI
        {
          get {return this._SHOW_TKUNI;}
          set{ this._SHOW_TKUNI = value;}
        }

        private short _SHOW_QSTART;
        /// <summary>
        /// true for show quick start page
        /// </summary>
        public short SHOW_QSTART
        {
          get {return this._SHOW_QSTART;}
          set{ this._SHOW_QSTART = value;}
        }

        private short _BSKSELTYP;
        /// <summary>
        /// type of billing kind select
        /// </summary>
        public short BSKSELTYP
        {
          get {return this._BSKSELTYP;}
          set{ this._BSKSELTYP = value;}
        }

        private string _BSKEVK;
        /// <summary>
        /// electrical wholesaler for select
        /// </summary>
        public string BSKEVK
        {
          get {return this._BSKEVK;}
          set{ this._BSKEVK = value;}
        }

        private short _SHOW_VERSARTSEL;
        /// <summary>
        /// show existence of select shipment type
        /// </summary>
        public short SHOW_VERSARTSEL
        {
          get {return this._SHOW_VERSARTSEL;}
          set{ this._SHOW_VERSARTSEL = value;}
        }

        private short _SHOW_ZAHLWSEL;
        /// <summary>
        /// show existence of select payment
        /// </summary>
        public short SHOW_ZAHLWSEL
        {
          get {return this._SHOW_ZAHLWSEL;}
          set{ this._SHOW_ZAHLWSEL = value;}
        }
		
        /// <summary>
        /// The setter accepts any short, not just the three codes listed in the summary. A fresh
        /// instance reads 0, so code that relies on this value gets whatever 0 means to its readers
        /// unless it is set explicitly.
        /// </summary>
        private short _MWST;
        /// <summary>
        /// VAT handling (1=keine,0=inkl.,200=exkl.)
        /// </summary>
        public short MWST
        {
          get {return this._MWST;}
          set{ this._MWST = value;}
        }

        private short _TREESORT;
        /// <summary>
        /// TreeView Sortierung
        /// </summary>
        public short TREESORT
        {
          get {return this._TREESORT;}
          set{ this._TREESORT = value;}
        }

        private short _SHOW_TREEGRP;
        /// <summary>
        /// TreeView Gruppierung
        /// </summary>
        public short SHOW_TREEGRP
        {
          get {return this._SHOW_TREEGRP;}
          set{ this._SHOW_TREEGRP = value;}
        }

        /// <summary>
        /// Only 0 and 1 are described in the summary. The setter does not reject other values.
        /// </summary>
        private short _EINSPGENSORT;
        /// <summary>
        /// Einsp.-data sortierung (0=alphabetically,1=manruf order)
        /// </summary>
        public short EINSPGENSORT
        {
          get {return this._EINSPGENSORT;}
          set{ this._EINSPGENSORT = value;}
        }

        /// <summary>
        /// Declared as long, while LKZ and WKZ are strings. Values copied between these fields need
        /// an explicit conversion, and an empty or non-numeric text has no long form.
        /// </summary>
        private long _BINLKZ;
        /// <summary>
        /// BIN-LKZ (aktuell Frankreich)
        /// </summary>
        public long BINLKZ
        {
          get {return this._BINLKZ;}
          set{ this._BINLKZ = value;}
        }

        private short _SHOW_AGBCHECK;
        /// <summary>
        /// show confirm for AGBs at order
        /// </summary>
        public short SHOW_AGBCHECK
        {
          get {return this._SHOW_AGBCHECK;}
          set{ this._SHOW_AGBCHECK = value;}
        }

        private short _BSKPRART;
        /// <summary>
        /// billing price type (PR_ART)
        /// </summary>
        public short BSKPRART
        {
          get {return this._BSKPRART;}
          set{ this._BSKPRART = value;}
        }

        /// <summary>
        /// Stays null until it is assigned. Nothing in this class ties it to USER_ID or IP, so
        /// keeping those fields consistent is the caller's job.
        /// </summary>
        private string _ID;
        /// <summary>
        /// the actual id of session
        /// </summary>
        public string ID
        {
          get {return this._ID;}
          set{ this._ID = value;}
        }
        
        /// <summary>
        /// Decimal here, while ID is a string. A fresh instance reads 0, so 0 cannot tell an unset
        /// user apart from a user whose id really is 0.
        /// </summary>
        private decimal _USER_ID;
        /// <summary>
        /// User ID
        /// </summary>
        public decimal USER_ID
        {
          get {return this._USER_ID;}
          set{ this._USER_ID = value;}
        }
        
        /// <summary>
        /// The address is stored as free text with no format check. An IPv6 address or a text
        /// containing several addresses fits here equally well.
        /// </summary>
        private string _IP;
        /// <summary>
        /// The IP address used to login to this website
        /// </summary>
        public string IP
        {
          get {return this._IP;}
          set{ this._IP = value;}
        }
        
        /// <summary>
        /// Replaced on every assignment, so only the most recent value is kept. No earlier URLs are
        /// stored.
        /// </summary>
        private string _URLSTR;
        /// <summary>
        /// Last URL requested
        /// </summary>
        public string URLSTR
        {
          get {return this._URLSTR;}
          set{ this._URLSTR = value;}
        }
        
        private string _URLPATH;
        /// <summary>
        /// URL Path for session
        /// </summary>
        public string URLPATH
        {
          get {return this._URLPATH;}
          set{ this._URLPATH = value;}
        }
        
        /// <summary>
        /// Decimal with no range check. Negative or fractional values are stored unchanged.
        /// </summary>
        private decimal _CNT_INFO;
        /// <summary>
        /// info count
        /// </summary>
        public decimal CNT_INFO
        {
          get {return this._CNT_INFO;}
          set{ this._CNT_INFO = value;}
        }
        
        /// <summary>
        /// A plain int with no upper bound and no reset in this class. Any counting, limiting or
        /// resetting happens in the callers. Incrementing past int.MaxValue in an unchecked context
        /// wraps to a negative number.
        /// </summary>
        private int _CNT;
        /// <summary>
        /// count attempts to login
        /// </summary>
        public int CNT
        {
          get {return this._CNT;}
          set{ this._CNT = value;}
        }

        private short _SHOW_ETS;
        /// <summary>
        /// show technical data vendor
        /// </summary>
        public short SHOW_ETS
        {
          get {return this._SHOW_ETS;}
          set{ this._SHOW_ETS = value;}
        }

        private short _SHOW_DEBUG;
        /// <summary>
        /// show debug informations
        /// </summary>
        public short SHOW_DEBUG
        {
          get {return this._SHOW_DEBUG;}
          set{ this._SHOW_DEBUG = value;}
        }

        private string _USER_NAME;
        /// <summary>
        /// Username
        /// </summary>
        public string USER_NAME
        {
          get {return this._USER_NAME;}
          set{ this._USER_NAME = value;}
        }
        
        private string _USER_CID;
        /// <summary>
        /// customer id
        /// </summary>
        public string USER_CID
        {
          get {return this._USER_CID;}
          set{ this._USER_CID = value;}
        }
        
        /// <summary>
        /// A plain short, like VERSAND_ID and BSKPRART. It starts at 0, and the setter accepts any
        /// value, including negative ones.
        /// </summary>
        private short _ZAHLWEISE_ID;
        /// <summary>
        /// pay informations
        /// </summary>
        public short ZAHLWEISE_ID
        {
          get {return this._ZAHLWEISE_ID;}
          set{ this._ZAHLWEISE_ID = value;}
        }
        
        private short _VERSAND_ID;
        /// <summary>
        /// shipment informations
        /// </summary>
        public short VERSAND_ID
        {
          get {return this._VERSAND_ID;}
          set{ this._VERSAND_ID = value;}
        }
        
        #endregion Properties
        
    }




    /// <summary>
    /// Holds one language reference id for each content area, plus the character set for the page.
    /// Values are stored exactly as given, with no checks for range, sign or null.
    /// </summary>
    public class SprachRef
    {
        /// <summary>
        /// Arguments run data, a/w, inspection, vivid and then charset, an order that differs from
        /// the field declarations below. All four ids are plain ints, so swapping two of them at a
        /// call site compiles without any warning.
        /// </summary>
        public SprachRef(int idData, int idAw, int idInsp, int idVivid, string metacharset)
        {
            _idData = idData;
            _idAw = idAw;
            _idInsp = idInsp;
            _idVivid = idVivid;
            _metacharset = metacharset;
        }


        /// <summary>
        /// Leaves every id at 0 and MetaCharSet at null. Callers that build the object this way
        /// must set each property themselves, or they will read 0 ids and a null charset.
        /// </summary>
        public SprachRef()
        {

        }





        private int _idAw;

        private int _idData;

        private int _idInsp;

        private int _idVivid;

        /// <summary>
        /// Stays null unless it is set through the constructor or the property. Any code that
        /// writes this into a page header must handle null.
        /// </summary>
        private string _metacharset;




        public int Data
        {
            get
            {
                return this._idData;
            }
            set
            {
                this._idData = value;
            }
        }

        public int Aw
        {
            get
            {
                return this._idAw;
            }
            set
            {
                this._idAw = value;
            }
        }

        public int Insp
        {
            get
            {
                return this._idInsp;
            }
            set
            {
                this._idInsp = value;
            }
        }

        public int Vivid
        {
            get
            {
                return this._idVivid;
            }
            set
            {
                this._idVivid = value;
            }
        }

        public string MetaCharSet
        {
            get
            {
                return this._metacharset;
            }
            set
            {
                this._metacharset = value;
            }
        }

    }
}
