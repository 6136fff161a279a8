/*
 * Holds one address record as plain data: a type code, names, streets, PO box, country code,
 * several postcodes, town names, phone, fax, email, web and a numeric ID. The abstract class
 * derives from TemplateBase and is marked Serializable and ConfigureClass. Every property is
 * virtual and passes straight through to one private field, without validation or formatting. Each
 * property carries a ConfigureProperty attribute in EConfigMode.Get.
 */
using System;
using MILATIA.Configuration;
using MILATIA;

namespace MILATIA.Windows.Templates.Articles
{
	/// <summary>
    /// Artikel-Hersteller-Adresse Template
	/// </summary>
    [Serializable]
	[ConfigureClass]
    public abstract class EinspeiserAdresse
        : TemplateBase
	{
		#region Internal fields

		/// <summary>
		/// Every field is initialised: strings to the empty string and the two shorts to 0. An
		/// instance whose setters were never called therefore reads empty values rather than null,
		/// but the setters accept null without checks.
		/// </summary>
		private short _adrart = 0;
		private string _bez = "";
		private string _bez2 = "";
		private string _email = "";
		private string _fax = "";
		private string _lkz = "";
		private string _ort = "";
		private string _ort2 = "";
		/// <summary>
		/// _plzlkz holds the combined country-and-postcode text on its own. It is not built from
		/// _lkz and _plzort, and changing either of those leaves it untouched.
		/// </summary>
		private string _plzlkz = "";
		/// <summary>
		/// Three separate postcodes are kept, for a large customer, the town and the PO box, and
		/// each is set and read independently of the others.
		/// </summary>
		private string _plzgk = "";
		private string _plzort = "";
		private string _plzpf = "";
		private string _pf = "";
		private string _str = "";
		private string _str2 = "";
		private string _tel = "";
		private string _web = "";
		private short _einspnr = 0;

		#endregion

		/// <summary>
		/// Adressenart.
		/// </summary>
		[ConfigureProperty("AdressArt", ConfigMode=EConfigMode.Get)]
		public virtual short AdressArt
		{
			// Stored as a plain short with no enum or range check, so any value from -32768 to
			// 32767 is accepted.
			get { return this._adrart; }
			set { this._adrart = value; }
		}

		/// <summary>
		/// Landeskennzeichen.
		/// </summary>
		[ConfigureProperty("LKZ", ConfigMode=EConfigMode.Get)]
		public virtual string LKZ
		{
			get { return this._lkz; }
			set { this._lkz = value; }
		}

		/// <summary>
		/// Bezeichnung.
		/// </summary>
		[ConfigureProperty("Bez", ConfigMode=EConfigMode.Get)]
		public virtual string Bez
		{
			get { return this._bez; }
			set { this._bez = value; }
		}

		/// <summary>
		/// Bezeichnung 2 (wenn vorhanden).
		/// </summary>
		[ConfigureProperty("Bez2", ConfigMode=EConfigMode.Get)]
		public virtual string Bez2
		{
			get { return this._bez2; }
			set { this._bez2 = value; }
		}

		/// <summary>
		/// Straße.
		/// </summary>
		[ConfigureProperty("Strasse", ConfigMode=EConfigMode.Get)]
		public virtual string Strasse
		{
			// The configuration keys follow the property names, not the field names: Strasse reads
			// _str, Postfach reads _pf and PLZGrosskunde reads _plzgk.
			get { return this._str; }
			set { this._str = value; }
		}

		/// <summary>
		/// Straße 2 (wenn vorhanden).
		/// </summary>
		[ConfigureProperty("Strasse2", ConfigMode=EConfigMode.Get)]
		public virtual string Strasse2
		{
			get { return this._str2; }
			set { this._str2 = value; }
		}

		/// <summary>
		/// Postfach.
		/// </summary>
		[ConfigureProperty("Postfach", ConfigMode=EConfigMode.Get)]
		public virtual string Postfach
		{
			get { return this._pf; }
			set { this._pf = value; }
		}

		/// <summary>
		/// PLZ mit Landeskennzeichen (z.B. D-727599)
		/// </summary>
		[ConfigureProperty("PLZ_LKZ", ConfigMode=EConfigMode.Get)]
		public virtual string PLZ_LKZ
		{
			get { return this._plzlkz; }
			set { this._plzlkz = value; }
		}

		/// <summary>
		/// PLZ des Ortes
		/// </summary>
		[ConfigureProperty("PLZOrt", ConfigMode=EConfigMode.Get)]
		public virtual string PLZOrt
		{
			get { return this._plzort; }
			set { this._plzort = value; }
		}

		/// <summary>
		/// PLZ des Postfaches.
		/// </summary>
		[ConfigureProperty("PLZPostfach", ConfigMode=EConfigMode.Get)]
		public virtual string PLZPostfach
		{
			get { return this._plzpf; }
			set { this._plzpf = value; }
		}

		/// <summary>
		/// PLZ eines Großkunden.
		/// </summary>
		[ConfigureProperty("PLZGrosskunde", ConfigMode=EConfigMode.Get)]
		public virtual string PLZGrosskunde
		{
			get { return this._plzgk; }
			set { this._plzgk = value; }
		}

		/// <summary>
		/// Ortsname.
		/// </summary>
		[ConfigureProperty("Ort", ConfigMode=EConfigMode.Get)]
		public virtual string Ort
		{
			get { return this._ort; }
			set { this._ort = value; }
		}

		/// <summary>
		/// Ortsname 2 (wenn vorhanden).
		/// </summary>
		[ConfigureProperty("Ort2", ConfigMode=EConfigMode.Get)]
		public virtual string Ort2
		{
			get { return this._ort2; }
			set { this._ort2 = value; }
		}

		/// <summary>
		/// Telefon.
		/// </summary>
		[ConfigureProperty("Telefon", ConfigMode=EConfigMode.Get)]
		public virtual string Telefon
		{
			get { return this._tel; }
			set { this._tel = value; }
		}

		/// <summary>
		/// Fax.
		/// </summary>
		[ConfigureProperty("Fax", ConfigMode=EConfigMode.Get)]
		public virtual string Fax
		{
			get { return this._fax; }
			set { this._fax = value; }
		}

		/// <summary>
		/// Email.
		/// </summary>
		[ConfigureProperty("Email", ConfigMode=EConfigMode.Get)]
		public virtual string Email
		{
			get { return this._email; }
			set { this._email= value; }
		}

		/// <summary>
		/// Internet.
		/// </summary>
		[ConfigureProperty("Web", ConfigMode=EConfigMode.Get)]
		public virtual string Web
		{
			get { return this._web; }
			set { this._web = value; }
		}

		/// <summary>
		/// Adresse-ID
		/// </summary>
		[ConfigureProperty("EinspNr", ConfigMode=EConfigMode.Get)]
		public virtual short EinspNr
		{
			// Read straight from _einspnr, which stays 0 until a caller assigns an ID.
			get { return this._einspnr; }
			set { this._einspnr = value; }
		}
	}
}
