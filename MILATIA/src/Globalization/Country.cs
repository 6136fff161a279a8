/*
 * Holds one country record as read-only data: name, number, two codes, a reference type and an
 * optional bitmap. It also offers two lookups that translate codes through fixed switch tables.
 * Only the constructors set the fields, and the properties are get-only, so a Country does not
 * change after construction unless a subclass writes the protected fields. Lkz2ISO is an instance
 * method that ignores the instance's own fields and works only on its argument. BinLkz2WinCulture
 * is static and needs no instance.
 */
using System;
using System.Resources;
using System.Drawing;
using MILATIA.Base.Helper;
using System.Windows.Forms;

namespace MILATIA.Globalization
{
	/// <summary>
	/// Marked serializable, so every field, including the Bitmap, takes part when a Country is
	/// serialized.
	/// </summary>
	[Serializable]
	public class Country
	{
        /// <summary>
        /// String fields start as empty strings, not null. A Country built with the parameterless
        /// constructor therefore returns "" from Bez, IsoCode, Wkz and Lkz.
        /// </summary>
        protected string _bez = "";
        protected string _isoCode = "";
        protected string _wkz = "";
        protected string _lkz = "";
		/// <summary>
		/// Defaults to 0, and _ref to ECountryRefTyp.Keine, when the parameterless constructor is
		/// used.
		/// </summary>
		protected short	_countryNr;
		protected ECountryRefTyp _ref = ECountryRefTyp.Keine;
		/// <summary>
		/// Stays null unless the seven-argument constructor supplies a bitmap, so Icon can return
		/// null.
		/// </summary>
		protected System.Drawing.Bitmap	_icon;

		#region Konstruktoren
		public Country()
		{}

        /// <summary>
        /// Stores the arguments as given, with no validation, so null strings replace the ""
        /// defaults. Lkz is the fifth argument, after Wkz, even though it is assigned last.
        /// </summary>
        public Country(string Bez, short CountryNr, string  IsoCode, string Wkz, string Lkz , ECountryRefTyp  RefTyp)
		{
			_bez = Bez;
			_countryNr = CountryNr;
			_isoCode = IsoCode;
			_wkz = Wkz;
			_ref = RefTyp;
            _lkz = Lkz;
		}
        /// <summary>
        /// Same as the six-argument constructor plus the bitmap. Only the Bitmap reference is
        /// stored, so disposing that bitmap elsewhere also affects this Country.
        /// </summary>
        public Country(string Bez, short CountryNr, string IsoCode, string Wkz, string Lkz, ECountryRefTyp RefTyp, System.Drawing.Bitmap Icon)
		{
			_bez = Bez;
			_countryNr = CountryNr;
			_isoCode = IsoCode;
			_wkz = Wkz;
			_ref = RefTyp;
            _lkz = Lkz;
			_icon = Icon;
		}
		#endregion

		#region Properties
        public string Lkz
        {
            get { return _lkz; }
        }
        public ECountryRefTyp Ref
        {
            get { return _ref; }
        }
        public string IsoCode
        {
            get { return _isoCode; }
        }
        public string  Wkz
        {
            get { return _wkz; }
        }
        public short CountryNr
        {
            get { return _countryNr; }
        }

        public string Bez
        {
            get { return _bez; }
        }

        public System.Drawing.Bitmap  Icon
        {
            get { return _icon; }
        }
		#endregion

		#region Public Methods



        /// <summary>
        /// Länderkennzeichen ( US UK A ) to ISO Code (EN FR ) (für Sprachen)
        /// </summary>
        /// <param name="lkz"></param>
        /// <returns></returns>
        public string Lkz2ISO(string lkz)
        {
            // Matching is exact and case-sensitive: "A" gives "AT", but "a" falls to default. A
            // null argument also reaches default instead of throwing, because a switch on a null
            // string matches no case label.
            string isoCode = string.Empty;
            switch (lkz)
            {
                // Inputs of one to three letters map to a two-letter result. Where input and
                // result are equal, as with "CZ", the case is still needed, because any unlisted
                // code returns empty.
                case  "A":
                    isoCode = "AT";
                    break;
                case "B":
                    isoCode = "BE";
                    break;
                case "BG":
                    isoCode = "BG";
                    break;
                case "BIH" :
                    isoCode = "BA";
                    break;
                case "CH":
                    isoCode = "CH";
                    break;
                case "CY":
                    isoCode = "CY";
                    break;
                case "CZ":
                    isoCode = "CZ";
                    break;
                case "D":
                    isoCode = "DE";
                    break;
                case "DK":
                    isoCode = "DK";
                    break;
                case "E":
                    isoCode = "ES";
                    break;
                case "EW":
                    isoCode = "EE";
                    break;
                case "F":
                    isoCode = "FR";
                    break;
                case "GB":
                    isoCode = "GB";
                    break;
                case "GR":
                    isoCode = "GR";
                    break;
                case "H":
                    isoCode = "HU";
                    break;
                case "HR":
                    isoCode = "HR";
                    break;
                case "I":
                    isoCode = "IT";
                    break;
                case "IRL":
                    isoCode = "IE";
                    break;
                case "IS":
                    isoCode = "IS";
                    break;
                case "LT":
                    isoCode = "LT";
                    break;
                case "LV":
                    isoCode = "LV";
                    break;
                case "N":
                    isoCode = "NO";
                    break;
                case "NL":
                    isoCode = "NL";
                    break;
                case "P":
                    isoCode = "PT";
                    break;
                case "PL":
                    isoCode = "PL";
                    break;
                case "RO":
                    isoCode = "RO";
                    break;
                case "RUS":
                    isoCode = "RU";
                    break;
                case "S":
                    isoCode = "SE";
                    break;
                case "SF":
                    isoCode = "FI";
                    break;
                case "SK":
                    isoCode = "SK";
                    break;
                case "SLO":
                    isoCode = "SI";
                    break;
                case "TJ":
                    isoCode = "CN";
                    break;
                case "TR":
                    isoCode = "TR";
                    break;
                case "UA":
                    isoCode = "UA";
                    break;
                case "YU":
                    isoCode = "YU";
                    break;
                // Unknown codes yield string.Empty, never null, so callers can test the result
                // against "".
                default:
                    isoCode = string.Empty;
                    break;
            }
            return isoCode;
        }

        /// <summary>
        /// Each case label is a distinct power of two from 1 to 1073741824, plus -2147483648, so a
        /// match needs exactly one of these values. A combined value such as 1 | 16 = 17 matches no
        /// case and returns string.Empty.
        /// </summary>
        public static string BinLkz2WinCulture(long binlkz)
        {
            string _culture = string.Empty;
            switch (binlkz)
            {
                case 262144: //Osterreich
                    _culture = "de-AT";
                    break;
                // Some results, such as "BE" here, are bare two-letter codes without a language
                // part. Callers cannot assume every non-empty result has the "ll-CC" form.
                case 1 : // Belgien
                    _culture = "BE";
                    break;
                case 4: // Bulgarien
                    _culture = "bg-BG";
                    break;
                case 2:
                    _culture = "BA";
                    break;
                case 8 :
                    _culture = "da-DK";
                    break;
                case 134217728:
                    _culture = "es-ES";
                    break;
                case 536870912:
                    _culture = "tr-TR";
                    break;
                case 131072:
                    _culture = "NO";
                    break;
                case 16777216:
                    _culture = "CH";
                    break;
                case 16384:
                    _culture = "CN";
                    break;
                case 8192 :
                    _culture = "hr-HR";
                    break;
                case 1024:
                    _culture = "en-IE";
                    break;
                case 16: //Deutschland
                    _culture = "de-DE";
                    break;
                case 32768:
                    _culture = "CY";
                    break;
                case 65536:
                    _culture = "nl-NL";
                    break;
                // The parameter is long, so this label matches only the negative value. That is
                // what an int with only its top bit set becomes when widened to long, while a
                // positive 2147483648 goes to default.
                case -2147483648:
                    _culture = "hu-HU";
                    break;
                case 512:
                    _culture = "en-GB";
                    break;
                case 33554432:
                    _culture = "sl-SI";
                    break;
                case 1073741824:
                    _culture = "uk-UA";
                    break;
                case 67108864:
                    _culture = "sk-SK";
                    break;
                case 4096:
                    _culture = "is-IS";
                    break;
                case 2048 :
                    _culture = "it-IT";
                    break;
                case 1048576:
                    _culture = "pt-PT";
                    break;
                case 256 :
                    _culture = "el-GR";
                    break;
                case 8388608:
                    _culture = "sv-SE";
                    break;
                case 128:
                    _culture = "fr-FR";
                    break;
                case 268435456:
                    _culture = "cs-CZ";
                    break;
                case 524288:
                    _culture = "pl-PL";
                    break;
                case 32:
                    _culture = "et-EE";
                    break;
                case 2097152:
                    _culture = "ro-RO";
                    break;
                case 4194304:
                    _culture = "ru-RU";
                    break;
                case 64:
                    _culture = "fi-FI";
                    break;
                // Any value not listed, including 0, returns string.Empty.
                default :
                    _culture = string.Empty;
                    break;
            }
            return _culture;
        }
		#endregion
	}
}
