/*
 * Abstract data holder for an article shown in search results. Its properties sit over fields that
 * carry numbers, descriptions, prices as text and as decimals, status, packaging data, related
 * lists and display Bitmaps. Only SortNr computes anything, by reading through the Einspeiser
 * reference; every other property returns exactly what was last assigned. Strings start empty,
 * nullables and references start null, and the protected constructor changes none of that, so the
 * lists and the Einspeiser must be assigned before use. ErpInfo is left out of both binary and XML
 * serialization, while Verfuegbarkeit and EkPreis are left out of XML only.
 */
namespace MILATIA.Windows.Templates.Articles
{
    using System;
    using System.Drawing;
    using System.Xml.Serialization;

    using MILATIA;
    using MILATIA.Collections;
    using MILATIA.Configuration;
    using MILATIA.Windows.Templates.ErpInfo;

    //Artikel die im Suchdialog angezeigt werden
    [Serializable()]
    [ConfigureClass]
    public abstract class Artikel : TemplateBase
    {
        #region Memberfelder

        /// <summary>
        /// Stays null until a search source is assigned, so code reading Source must check HasValue
        /// before using the value.
        /// </summary>
        private Nullable<ESuchQuelle> _src = null;
        /// <summary>
        /// String fields here start as empty strings, so their properties return "" rather than
        /// null until something else is assigned; assigning null is still accepted and then
        /// returned as null.
        /// </summary>
        private string _artikelnr = "";
        private string _artikelstatus = "";
        /// <summary>
        /// Null means no status date is known. The status text, this date and the numeric
        /// _artikelstat are held separately, and nothing in this class keeps the three consistent
        /// with one another.
        /// </summary>
        private Nullable<DateTime> _artikelstatusab = null;
        private string _bez = "";
        private string _haendlerartikelnr = "";
        private string _zusatzbez = "";
        private string _thumbnailPath = "";
        /// <summary>
        /// Holds a Bitmap, not text; SourceStr hands out this same reference.
        /// </summary>
        private Bitmap _sourceStr;
        /// <summary>
        /// Value-type fields such as this one start at 0 or false, so an unset TecdocTypNr reads 0
        /// and cannot be told apart from an explicit 0.
        /// </summary>
        private int _tecdocTypNr;
        /// <summary>
        /// Kept as decimal, as is _artnrintern, so VknId and ArtikelNrIntern return whatever
        /// precision the caller assigned without rounding.
        /// </summary>
        private decimal _vknid;
        private decimal _artnrintern;
        /// <summary>
        /// Null means no purchase price is known. EkPreis is XmlIgnore, but this field has no
        /// NonSerialized mark, so binary serialization still writes it.
        /// </summary>
        private Nullable<double> _ekpreis = null;
        private Nullable<double> _wkanzahl = null;
        /// <summary>
        /// Prices are held twice: as preformatted strings here and in _preisAltTeil and _preiseg,
        /// and as decimals in _preisWK and _betrag. Setting one form never updates the other.
        /// </summary>
        private string _preis = "";
        private string _preisAltTeil = "";
        private string _artkrit = "";
        private string _fzgkrit = "";
        private string _artinfo = "";
        private short _artikelstat;
        private bool _austauschteil;
        /// <summary>
        /// Protected collections like this one are null after construction because the constructor
        /// assigns nothing; code that reads them must handle null.
        /// </summary>
        protected DataList<Bild> _bilder;
        private string _genartbez = "";
        private string _einspeiserbez = "";
        /// <summary>
        /// Stored as a number, so leading zeros of a code are not kept. For example, 0401234567890
        /// is held as 401234567890 and reads back without its first digit.
        /// </summary>
        private long _eannr;
        /// <summary>
        /// Each replacement is itself an Artikel with its own Ersatzartikel list, so the entries
        /// can nest to any depth.
        /// </summary>
        private DataList<Artikel> _ersatzartikel;
        /// <summary>
        /// The single GenArt is set independently of the list in _genarts; nothing here checks that
        /// it is a member of that list.
        /// </summary>
        protected GenArt _genart;
        private DataList<GenArt> _genarts;
        private int _losgroesse;
        private int _losgroesse2;
        private bool _materialkennzeichnung;
        private int _mengeverpackungseinheit;
        private string _gebrauchsnr = "";
        private string _referenznr = "";
        private string _preiseg = "";
        protected DataList<Pdf> _pdfs;
        private bool _sbverpackung;
        private int _verpackungseinheit;
        private bool _zubehoer;
        /// <summary>
        /// SortNr reads through this reference, so it must be assigned before SortNr is read, or a
        /// NullReferenceException follows.
        /// </summary>
        private Einspeiser _einspeiser;
        private string _verfuegbar = "";
        /// <summary>
        /// Bitmap fields start null. The class neither loads nor disposes images, so whoever
        /// assigns a Bitmap stays responsible for its lifetime.
        /// </summary>
        private Bitmap _thumbnail = null;
        private Bitmap _pseudoImage = null;
        /// <summary>
        /// These flags are set independently of the image fields: ExistBmp can be true while
        /// ThumbNail is null, and ExistPdf true while PDF is null.
        /// </summary>
        private bool _existbmp = false;
        private bool _existpdf = false;
        private bool _checkArtikel = false;
        /// <summary>
        /// Not the field behind the public ArtikelReferenzNr property, which reads and writes
        /// _ArtikelReferenzNr instead; assigning one leaves the other unchanged.
        /// </summary>
        protected DataList<ArtikelReferenzNr> _arrArtikelReferenzNr;
        protected DataList<ArtikelGebrauchsNr> _arrArtikelGebrauchsNr;
        protected DataList<ArtikelKrit> _arrArtikelKrit;
        protected DataList<ArtikelPreis> _arrArtikelPreis;
        protected DataList<ArtikelInfo> _arrArtikelInfo;
        protected DataList<Zubehoerliste> _arrZubehoerlisten;
        /// <summary>
        /// Separate from _stckliste, which backs the Stckliste property; a derived class writing
        /// this field does not change what Stckliste returns.
        /// </summary>
        protected Stueckliste _stueckliste;
        private Bitmap _pdf;
        private Bitmap _HasFzg;
        private Bitmap _HasPic;
        private Bitmap _wwsinfo;
        private Bitmap _verfuegbarkeit;
        private Bitmap _aw;
        private Bitmap _wk;
        private decimal _preisWK;
        private decimal _betrag;
        /// <summary>
        /// Untyped slots exposed as Dummy1 and Dummy2; any object can be stored here, so readers
        /// must cast.
        /// </summary>
        private object _dummy1;
        private object _dummy2;
        private bool _existaw;
        /// <summary>
        /// Typed as object, so Fzg accepts any value and callers must know the stored type before
        /// casting.
        /// </summary>
        private object _fzg;
        private DataList<ArtikelReferenzNr> _ArtikelReferenzNr;
        /// <summary>
        /// NonSerialized keeps binary serialization from writing this field, and the ErpInfo
        /// property is XmlIgnore. ERP data therefore never travels with a serialized article and is
        /// null after it is read back.
        /// </summary>
        [NonSerialized]
        private MILATIA.Windows.Templates.ErpInfo.ErpInfo _erpInfo;
        private Stueckliste _stckliste;

        #endregion

        ///<summary>
        /// Stückliste
        ///</summary>
        [ConfigureProperty("Stueckliste", ConfigMode = EConfigMode.Out)]
        public Stueckliste Stckliste
        {
            // Backed by _stckliste. The configuration name is "Stueckliste" while the property
            // name is Stckliste, so a lookup by one name does not find the other.
            get { return _stckliste; }
            set { _stckliste = value; }
        }

        ///<summary>
        /// ErpInfo
        ///</summary>
        [XmlIgnore]
        public MILATIA.Windows.Templates.ErpInfo.ErpInfo ErpInfo
        {
            // No ConfigureProperty attribute, so this value is not bound through the configuration
            // mechanism the other properties use.
            get { return _erpInfo; }
            set { _erpInfo = value; }
        }

        ///<summary>
        /// ArtikelReferenzNr
        ///</summary>
        [ConfigureProperty("ArtikelReferenzNr", ConfigMode = EConfigMode.Out)]
        public DataList<ArtikelReferenzNr> ArtikelReferenzNr
        {
            // Returns null until a list is assigned. Only the private field is touched, not the
            // protected _arrArtikelReferenzNr.
            get { return _ArtikelReferenzNr; }
            set { _ArtikelReferenzNr = value; }
        }

        ///<summary>
        /// Alter Preis
        ///</summary>
        [ConfigureProperty("PreisAltTeil", ConfigMode = EConfigMode.Out)]
        public string PreisAltTeil
        {
            get { return _preisAltTeil; }
            set { _preisAltTeil = value; }
        }

        ///<summary>
        /// Pseudobild
        ///</summary>
        [ConfigureProperty("PseudoImage", ConfigMode = EConfigMode.Out)]
        public Bitmap PseudoImage
        {
            get { return _pseudoImage; }
            set { _pseudoImage = value; }
        }

        ///<summary>
        /// ReferenceNumber (wenn nicht ArtNr)
        ///</summary>
        [ConfigureProperty("Referenznr", ConfigMode = EConfigMode.Out)]
        public string Referenznr
        {
            get { return _referenznr; }
            set { _referenznr = value; }
        }

        ///<summary>
        /// Flag, ob Artikelnummer überprüft wurde
        ///</summary>
        [ConfigureProperty("CheckArtikel", ConfigMode = EConfigMode.Out)]
        public bool CheckArtikel
        {
            // Starts false; the class itself never sets it, so it becomes true only when a caller
            // assigns true.
            get { return _checkArtikel; }
            set { _checkArtikel = value; }
        }

        ///<summary>
        /// Bilderstatus
        ///</summary>
        [ConfigureProperty("HasPic", ConfigMode = EConfigMode.Out)]
        public Bitmap HasPic
        {
            get { return _HasPic; }
            set { _HasPic = value; }
        }

        ///<summary>
        /// Preis
        ///</summary>
        [ConfigureProperty("Betrag", ConfigMode = EConfigMode.Out)]
        public decimal Betrag
        {
            // Decimal defaulting to 0, so an unset amount reads as 0 rather than as missing.
            get { return _betrag; }
            set { _betrag = value; }
        }

        ///<summary>
        /// Fahrzeugbezug
        ///</summary>
        [ConfigureProperty("HasFzg", ConfigMode = EConfigMode.Out)]
        public Bitmap HasFzg
        {
            get { return _HasFzg; }
            set { _HasFzg = value; }
        }

        ///<summary>
        /// Preis WK
        ///</summary>
        [ConfigureProperty("PreisWK", ConfigMode = EConfigMode.Out)]
        public decimal PreisWK
        {
            get { return _preisWK; }
            set { _preisWK = value; }
        }

        /// <summary>
        /// Sortiernummer
        /// </summary>
        [ConfigureProperty("SortNr", ConfigMode = EConfigMode.In)]
        public virtual int SortNr
        {
            get
            {
                // No setter and no field of its own: each read goes through Einspeiser, so
                // replacing the Einspeiser changes the value reported here. It is the only
                // property in this class configured with EConfigMode.In.
                return _einspeiser.SortNr;
            }
        }

        /// <summary>
        /// Source (AM oder VKN-ID)
        /// </summary>
        [ConfigureProperty("SourceStr", ConfigMode = EConfigMode.Out)]
        public Bitmap SourceStr
        {
            get { return _sourceStr; }
            set { _sourceStr = value; }
        }

        /// <summary>
        /// Fahrzeugbezug
        /// </summary>
        [ConfigureProperty("Fzg", ConfigMode = EConfigMode.Out)]
        public object Fzg
        {
            get { return _fzg; }
            set { _fzg = value; }
        }

        ///<summary>
        /// Liste der Gebrauchsnummern
        ///</summary>
        [ConfigureProperty("ArtikelGebrauchsNr", ConfigMode = EConfigMode.Out)]
        public virtual DataList<ArtikelGebrauchsNr> ArtikelGebrauchsNr
        {
            get { return _arrArtikelGebrauchsNr; }
            set { _arrArtikelGebrauchsNr = value; }
        }

        ///<summary>
        /// Liste der Kritierien
        ///</summary>
        [ConfigureProperty("ArtikelKrit", ConfigMode = EConfigMode.Out)]
        public virtual DataList<ArtikelKrit> ArtikelKrit
        {
            get { return _arrArtikelKrit; }
            set { _arrArtikelKrit = value; }
        }

        ///<summary>
        /// Liste der Preise
        ///</summary>
        [ConfigureProperty("Preise", ConfigMode = EConfigMode.Out)]
        public virtual DataList<ArtikelPreis> Preise
        {
            get { return _arrArtikelPreis; }
            set { _arrArtikelPreis = value; }
        }

        ///<summary>
        /// Liste der Artikelinfos
        ///</summary>
        [ConfigureProperty("ArtikelInfo", ConfigMode = EConfigMode.Out)]
        public virtual DataList<ArtikelInfo> ArtikelInfo
        {
            get { return _arrArtikelInfo; }
            set { _arrArtikelInfo = value; }
        }

        ///<summary>
        /// Liste der Zubehörlisten
        ///</summary>
        [ConfigureProperty("Zubehoerlisten", ConfigMode = EConfigMode.Out)]
        public virtual DataList<Zubehoerliste> Zubehoerlisten
        {
            // Returns the protected field, which is null unless a derived class assigns it.
            get { return _arrZubehoerlisten; }
            // The empty setter discards every assigned value, so the list can change only through
            // the protected _arrZubehoerlisten field.
            set { }
        }

        /// <summary>
        /// Quelle der Suche
        /// </summary>
        [ConfigureProperty("Source", ConfigMode = EConfigMode.Out)]
        public virtual Nullable<ESuchQuelle> Source
        {
            // Null when the source is unknown; see _src.
            get { return _src; }
            set { _src = value; }
        }

        /// <summary>
        /// Bezeichnung
        /// </summary>
        [ConfigureProperty("Bez", ConfigMode = EConfigMode.Out)]
        public virtual string Bez
        {
            // Like the other virtual properties here, a derived class can override it and stop
            // using the private field.
            get { return _bez; }
            set { _bez = value; }
        }

        /// <summary>
        /// Sonderverpackung
        /// </summary>
        [ConfigureProperty("SbVerpackung", ConfigMode = EConfigMode.Out)]
        public virtual bool SbVerpackung
        {
            get { return _sbverpackung; }
            set { _sbverpackung = value; }
        }

        /// <summary>
        /// Materialkenzeichnung nach Demontage
        /// </summary>
        [ConfigureProperty("Materialkennzeichnung", ConfigMode = EConfigMode.Out)]
        public virtual bool Materialkennzeichnung
        {
            get { return _materialkennzeichnung; }
            set { _materialkennzeichnung = value; }
        }

        /// <summary>
        /// Austauschteil
        /// </summary>
        [ConfigureProperty("Austauschteil", ConfigMode = EConfigMode.Out)]
        public virtual bool Austauschteil
        {
            get { return _austauschteil; }
            set { _austauschteil = value; }
        }

        /// <summary>
        /// Zubehör ?
        /// </summary>
        [ConfigureProperty("Zubehoer", ConfigMode = EConfigMode.Out)]
        public virtual bool Zubehoer
        {
            get { return _zubehoer; }
            set { _zubehoer = value; }
        }

        /// <summary>
        /// Verpackungseinheit
        /// </summary>
        [ConfigureProperty("Verpackungseinheit", ConfigMode = EConfigMode.Out)]
        public virtual int Verpackungseinheit
        {
            get { return _verpackungseinheit; }
            set { _verpackungseinheit = value; }
        }

        /// <summary>
        /// Artikelnummer
        /// </summary>
        [ConfigureProperty("ArtikelNr", ConfigMode = EConfigMode.Out)]
        public virtual string ArtikelNr
        {
            // Returns "" until assigned; nothing here checks the format or uniqueness of the
            // number.
            get { return _artikelnr; }
            set { _artikelnr = value; }
        }

        /// <summary>
        /// Losgroesse
        /// </summary>
        [ConfigureProperty("Losgroesse", ConfigMode = EConfigMode.Out)]
        public virtual int Losgroesse
        {
            // Plain int defaulting to 0; no range is enforced, so negative values are stored as
            // given.
            get { return _losgroesse; }
            set { _losgroesse = value; }
        }

        /// <summary>
        /// Losgroesse2
        /// </summary>
        [ConfigureProperty("Losgroesse2", ConfigMode = EConfigMode.Out)]
        public virtual int Losgroesse2
        {
            get { return _losgroesse2; }
            set { _losgroesse2 = value; }
        }

        /// <summary>
        /// Ersatzartikel
        /// </summary>
        [ConfigureProperty("Ersatzartikel", ConfigMode = EConfigMode.Out)]
        public virtual DataList<Artikel> Ersatzartikel
        {
            // Null until assigned; an empty list and a null list mean different things to callers.
            get { return _ersatzartikel; }
            set { _ersatzartikel = value; }
        }

        /// <summary>
        /// Genart
        /// </summary>
        [ConfigureProperty("GenArt", ConfigMode = EConfigMode.Out)]
        public virtual GenArt GenArt
        {
            get { return _genart; }
            set { _genart = value; }
        }

        /// <summary>
        /// EAN-Nr
        /// </summary>
        [ConfigureProperty("EANNr", ConfigMode = EConfigMode.Out)]
        public virtual long EANNr
        {
            // Returns the long value; formatting it back to a fixed-width code is left to the
            // caller.
            get { return _eannr; }
            set { _eannr = value; }
        }

        /// <summary>
        /// Genarts
        /// </summary>
        [ConfigureProperty("GenArts", ConfigMode = EConfigMode.Out)]
        public virtual DataList<GenArt> GenArts
        {
            get { return _genarts; }
            set { _genarts = value; }
        }

        /// <summary>
        /// MengeVerpackungseinheit
        /// </summary>
        [ConfigureProperty("MengeVerpackungseinheit", ConfigMode = EConfigMode.Out)]
        public virtual int MengeVerpackungseinheit
        {
            get { return _mengeverpackungseinheit; }
            set { _mengeverpackungseinheit = value; }
        }

        /// <summary>
        /// Artikelstatus
        /// </summary>
        [ConfigureProperty("Artikelstatus", ConfigMode = EConfigMode.Out)]
        public virtual string Artikelstatus
        {
            get { return _artikelstatus; }
            set { _artikelstatus = value; }
        }

        /// <summary>
        /// Artikelstat
        /// </summary>
        [ConfigureProperty("Artikelstat", ConfigMode = EConfigMode.Out)]
        public virtual short Artikelstat
        {
            // Numeric counterpart to Artikelstatus, stored as short; the two are not derived from
            // each other.
            get { return _artikelstat; }
            set { _artikelstat = value; }
        }
        /// <summary>
        /// Artikelstatus Ab
        /// </summary>
        [ConfigureProperty("ArtikelstatusAb", ConfigMode = EConfigMode.Out)]
        public virtual Nullable<DateTime> ArtikelstatusAb
        {
            // Null when no effective date for the status is known.
            get { return _artikelstatusab; }
            set { _artikelstatusab = value; }
        }

        /// <summary>
        /// Einspeiser
        /// </summary>
        [ConfigureProperty("Einspeiser", ConfigMode = EConfigMode.Out)]
        public virtual Einspeiser Einspeiser
        {
            // Replacing the Einspeiser also changes what SortNr returns, because SortNr holds no
            // copy of its own.
            get { return _einspeiser; }
            set { _einspeiser = value; }
        }

        /// <summary>
        /// Händlerartikelnummer
        /// </summary>
        [ConfigureProperty("HaendlerArtikelNr", ConfigMode = EConfigMode.Out)]
        public virtual string HaendlerArtikelNr
        {
            get { return _haendlerartikelnr; }
            set { _haendlerartikelnr = value; }
        }

        /// <summary>
        /// Zusatzbezeichnung
        /// </summary>
        [ConfigureProperty("ZusatzBez", ConfigMode = EConfigMode.Out)]
        public virtual string ZusatzBez
        {
            get { return _zusatzbez; }
            set { _zusatzbez = value; }
        }

        /// <summary>
        /// ThumbNail
        /// </summary>
        [ConfigureProperty("ThumbNail", ConfigMode = EConfigMode.Out)]
        public virtual Bitmap ThumbNail
        {
            // Returns the same Bitmap instance that was assigned, not a copy.
            get { return _thumbnail; }
            set { _thumbnail = value; }
        }

        /// <summary>
        /// Existbmp
        /// </summary>
        [ConfigureProperty("ExistBmp", ConfigMode = EConfigMode.Out)]
        public virtual bool ExistBmp
        {
            // Independent of ThumbNail; see _existbmp.
            get { return _existbmp; }
            set { _existbmp = value; }
        }

        /// <summary>
        /// Existpdf
        /// </summary>
        [ConfigureProperty("ExistPdf", ConfigMode = EConfigMode.Out)]
        public virtual bool ExistPdf
        {
            get { return _existpdf; }
            set { _existpdf = value; }
        }

        /// <summary>
        /// TecdocTypNr
        /// </summary>
        [ConfigureProperty("TecdocTypNr", ConfigMode = EConfigMode.Out)]
        public virtual int TecdocTypNr
        {
            get { return _tecdocTypNr; }
            set { _tecdocTypNr = value; }
        }

        /// <summary>
        /// VknId
        /// </summary>
        [ConfigureProperty("VknId", ConfigMode = EConfigMode.Out)]
        public virtual decimal VknId
        {
            get { return _vknid; }
            set { _vknid = value; }
        }
        /// <summary>
        /// Artnrintern
        /// </summary>
        [ConfigureProperty("ArtikelNrIntern", ConfigMode = EConfigMode.Out)]
        public virtual decimal ArtikelNrIntern
        {
            get { return _artnrintern; }
            set { _artnrintern = value; }
        }

        /// <summary>
        /// ThumbNailPath
        /// </summary>
        [ConfigureProperty("ThumbNailPath", ConfigMode = EConfigMode.Out)]
        public virtual string ThumbNailPath
        {
            get { return _thumbnailPath; }
            set { _thumbnailPath = value; }
        }

        /// <summary>
        /// PDF
        /// </summary>
        [ConfigureProperty("PDF", ConfigMode = EConfigMode.Out)]
        public Bitmap PDF
        {
            get { return _pdf; }
            set { _pdf = value; }
        }

        /// <summary>
        /// Wwsstatus
        /// </summary>
        [ConfigureProperty("WwsInfo", ConfigMode = EConfigMode.Out)]
        public Bitmap WwsInfo
        {
            get { return _wwsinfo; }
            set { _wwsinfo = value; }
        }

        /// <summary>
        /// Verfügbarkeit
        /// </summary>
        [XmlIgnore]
        public Bitmap Verfuegbarkeit
        {
            // Has XmlIgnore and no ConfigureProperty, unlike most image properties here; binary
            // serialization still includes _verfuegbarkeit.
            get { return _verfuegbarkeit; }
            set { _verfuegbarkeit = value; }
        }

        /// <summary>
        /// Aw
        /// </summary>
        [ConfigureProperty("Aw", ConfigMode = EConfigMode.Out)]
        public Bitmap Aw
        {
            get { return _aw; }
            set { _aw = value; }
        }

        /// <summary>
        /// EK-Preis
        /// </summary>
        [XmlIgnore]
        public Nullable<double> EkPreis
        {
            // Nullable double: null means no purchase price is known, while 0 is a real price.
            get { return _ekpreis; }
            set { _ekpreis = value; }
        }

        /// <summary>
        /// Wunschkorb-Symbol
        /// </summary>
        [ConfigureProperty("Wk", ConfigMode = EConfigMode.Out)]
        public Bitmap Wk
        {
            get { return _wk; }
            set { _wk = value; }
        }

        /// <summary>
        /// WkAnzahl
        /// </summary>
        [ConfigureProperty("WkAnzahl", ConfigMode = EConfigMode.Out)]
        public Nullable<double> WkAnzahl
        {
            // Null means no quantity is recorded, which differs from a quantity of 0.
            get { return _wkanzahl; }
            set { _wkanzahl = value; }
        }

        /// <summary>
        /// Preis
        /// </summary>
        [ConfigureProperty("Preis", ConfigMode = EConfigMode.Out)]
        public string Preis
        {
            // Held as preformatted text, so no arithmetic is done on it here; the decimal prices
            // live in Betrag and PreisWK.
            get { return _preis; }
            set { _preis = value; }
        }

        /// <summary>
        /// Artikelkriterien
        /// </summary>
        [ConfigureProperty("ArtKrit", ConfigMode = EConfigMode.Out)]
        public string ArtKrit
        {
            get { return _artkrit; }
            set { _artkrit = value; }
        }

        /// <summary>
        /// Fahrzeugkriterien
        /// </summary>
        [ConfigureProperty("FzgKrit", ConfigMode = EConfigMode.Out)]
        public string FzgKrit
        {
            get { return _fzgkrit; }
            set { _fzgkrit = value; }
        }

        /// <summary>
        /// ArtikelInfo
        /// </summary>
        [ConfigureProperty("ArtInfo", ConfigMode = EConfigMode.Out)]
        public string ArtInfo
        {
            get { return _artinfo; }
            set { _artinfo = value; }
        }

        /// <summary>
        /// Dummy1
        /// </summary>
        [ConfigureProperty("Dummy1", ConfigMode = EConfigMode.Out)]
        public object Dummy1
        {
            // Holds any object; the caller decides the type.
            get { return _dummy1; }
            set { _dummy1 = value; }
        }

        /// <summary>
        /// Dummy2
        /// </summary>
        [ConfigureProperty("Dummy2", ConfigMode = EConfigMode.Out)]
        public object Dummy2
        {
            get { return _dummy2; }
            set { _dummy2 = value; }
        }

        /// <summary>
        /// Preise (Konfiguration)
        /// </summary>
        [ConfigureProperty("PreiseG", ConfigMode = EConfigMode.Out)]
        public string PreiseG
        {
            get { return _preiseg; }
            set { _preiseg = value; }
        }

        /// <summary>
        /// Gebrauchsnummer
        /// </summary>
        [ConfigureProperty("GebrauchsNr", ConfigMode = EConfigMode.Out)]
        public string GebrauchsNr
        {
            get { return _gebrauchsnr; }
            set { _gebrauchsnr = value; }
        }

        /// <summary>
        /// Einspeiserbezeichnung
        /// </summary>
        [ConfigureProperty("EinspeiserBez", ConfigMode = EConfigMode.Out)]
        public string EinspeiserBez
        {
            get { return _einspeiserbez; }
            set { _einspeiserbez = value; }
        }

        /// <summary>
        /// Genartbez
        /// </summary>
        [ConfigureProperty("GenartBez", ConfigMode = EConfigMode.Out)]
        public string GenartBez
        {
            get { return _genartbez; }
            set { _genartbez = value; }
        }

        /// <summary>
        /// Verfügbar
        /// </summary>
        [ConfigureProperty("Verfuegbar", ConfigMode = EConfigMode.Out)]
        public string Verfuegbar
        {
            get { return _verfuegbar; }
            set { _verfuegbar = value; }
        }

        /// <summary>
        /// AW-Symbol vorhanden
        /// </summary>
        [ConfigureProperty("ExistAW", ConfigMode = EConfigMode.Out)]
        public bool ExistAW
        {
            // Independent of the Aw Bitmap; true does not guarantee that Aw is set.
            get { return _existaw; }
            set { _existaw = value; }
        }

        /// <summary>
        /// Protected and empty, so only derived classes construct instances, and every field keeps
        /// its initializer: lists, images and the Einspeiser are null at this point.
        /// </summary>
        protected Artikel()
        {
        }
    }//class

}//namespace
