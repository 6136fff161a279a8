/*
 * Holds one article criterion as plain data: its number, abbreviation, description, value and
 * unit, a sort number, the criterion type and three flags for immediate display, mandatory and
 * desired. The class is abstract and derives from TemplateBase, so concrete subclasses supply the
 * instances, and it is marked Serializable and ConfigureClass. Each property is virtual and reads
 * and writes its own private field with no validation. Each also carries a ConfigureProperty
 * attribute whose key repeats the property name, with EConfigMode.Get.
 */
using System;
using System.Data.SqlClient;
using MILATIA.Configuration;
using MILATIA;
using MILATIA.Collections;

namespace MILATIA.Windows.Templates.Articles
{
	/// <summary>
    /// Artikel-Kriterium Template.
	/// </summary>
    [Serializable]
	[ConfigureClass]
    public abstract class ArtikelKrit
		: TemplateBase
	{
		#region Internal fields

		private bool _anzeigesofort;
        /// <summary>
        /// _ispflicht and _iswunsch are independent flags, and nothing here stops both from being
        /// true at once.
        /// </summary>
        private bool _ispflicht;
		private bool _iswunsch;
		private short _sortnr;
		/// <summary>
		/// The string fields start as empty strings, so a fresh criterion returns empty text rather
		/// than null. A setter still accepts null and the getter then returns it as is.
		/// </summary>
		private string _kritbez = "";
		private string _kritwert = "";
		/// <summary>
		/// _typ is not initialised, so it defaults to 0, which is Verkuepfungskriterium, the first
		/// EKritTyp member.
		/// </summary>
		private EKritTyp _typ;
		private string _kritabk = "";
		private short _kritnr;
		private string _kritunit = "";

		#endregion

		/// <summary>
		/// Sortiernummer.
		/// </summary>
		[ConfigureProperty("SortNr", ConfigMode=EConfigMode.Get)]
		public virtual short SortNr
		{
			get { return this._sortnr; }
			set { this._sortnr = value; }
		}

		/// <summary>
		/// Bezeichnung des Kriteriums.
		/// </summary>
		[ConfigureProperty("KritBez", ConfigMode=EConfigMode.Get)]
		public virtual string KritBez
		{
			get { return this._kritbez; }
			set { this._kritbez = value; }
		}

		/// <summary>
		/// Kriterium-Wert.
		/// </summary>
		[ConfigureProperty("KritWert", ConfigMode=EConfigMode.Get)]
		public virtual string KritWert
		{
			get { return this._kritwert; }
			set { this._kritwert = value; }
		}

		/// <summary>
		/// Anzeige-Sofort-Flag.
		/// </summary>
		[ConfigureProperty("AnzeigeSofort", ConfigMode=EConfigMode.Get)]
		public virtual bool AnzeigeSofort
		{
			get { return this._anzeigesofort; }
			set { this._anzeigesofort = value; }
		}

		/// <summary>
		/// Typ des Kriteriums.
		/// </summary>
		[ConfigureProperty("Typ", ConfigMode=EConfigMode.Get)]
		public virtual EKritTyp Typ
		{
			get { return this._typ; }
			set { this._typ = value; }
		}

		/// <summary>
		/// Pflichtkriterium.
		/// </summary>
		[ConfigureProperty("IsPflicht", ConfigMode=EConfigMode.Get)]
		public virtual bool IsPflicht
		{
			get { return this._ispflicht; }
			set { this._ispflicht = value; }
		}

		/// <summary>
		/// Wunschkriterium.
		/// </summary>
		[ConfigureProperty("IsWunsch", ConfigMode=EConfigMode.Get)]
		public virtual bool IsWunsch
		{
			get { return this._iswunsch; }
			set { this._iswunsch = value; }
		}

		/// <summary>
		/// Abkürzung des Kriteriums.
		/// </summary>
		[ConfigureProperty("KritAbk", ConfigMode=EConfigMode.Get)]
		public virtual string KritAbk
		{
			get { return this._kritabk; }
			set { this._kritabk = value; }
		}

		/// <summary>
		/// Kriteriumnummer.
		/// </summary>
		[ConfigureProperty("KritNr", ConfigMode=EConfigMode.Get)]
		public virtual short KritNr
		{
			get { return this._kritnr; }
			set { this._kritnr = value; }
		}

		/// <summary>
		/// Einheit.
		/// </summary>
		[ConfigureProperty("KritUnit", ConfigMode=EConfigMode.Get)]
		public virtual string KritUnit
		{
			get { return this._kritunit; }
			set { this._kritunit = value; }
		}
	}
}
