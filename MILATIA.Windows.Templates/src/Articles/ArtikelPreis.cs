/*
 * Abstract template for one article price: the amount, price and quantity units, an optional
 * validity window, a price kind, a discount group and the raw PreisG string. Each is a plain
 * property tagged for template-mode configuration. No property validates or converts its value, so
 * any parsing of PreisG or comparison of GueltigAb with GueltigBis is left to users of the class.
 */
using System;

using MILATIA.Globalization;
using MILATIA.Configuration;

namespace MILATIA.Windows.Templates.Articles
{
	/// <summary>
	/// Vorlagenklasse eines Artikelpreises
	/// </summary>
	[Serializable]
	[ConfigureClass()]
    public abstract class ArtikelPreis : TemplateBase
	{
		#region Eigenschaften
		private decimal _preis;
		/// <summary>
		/// Preiseinheit and Preisart default to the string "0", not to an empty string.
		/// Mengeneinheit and Rabattgruppe default to empty, Preis to 0, and both validity dates to
		/// null.
		/// </summary>
		private string _preiseinheit = "0";
		private string _mengeneinheit = "";
		private DateTime? _gueltigab = null;
		private DateTime? _gueltigbis = null;
		private string _preisart = "0";
		private string _rabattgruppe = "";
		// für VW-Artikel gilt Format PreisG = "W;123,456", bzw.
		// PreisG = "S;16,30;DM" für einen Stundenverrechnungssatz
		// PreisG = "J;0,61;AOX" für ein Entsorgungspauschale
		private string _preisg = "";  

        /// <summary>
        /// PreisG is the only property here that is not virtual, so subclasses cannot override it.
        /// </summary>
        [ConfigureProperty("PreisG", ConfigMode = EConfigMode.Template)]
		public string PreisG
		{
			set{_preisg = value;}
			get{return _preisg;}
		}

        [ConfigureProperty("Preis", ConfigMode = EConfigMode.Template)]
        public virtual decimal Preis
		{
			set{_preis = value;}
			get{return _preis;}
		}

        [ConfigureProperty("Preiseinheit", ConfigMode = EConfigMode.Template)]
		public virtual string Preiseinheit
		{
			set{_preiseinheit = value;}
			get{return _preiseinheit;}
		}

        [ConfigureProperty("Mengeneinheit", ConfigMode = EConfigMode.Template)]
        public virtual string Mengeneinheit
		{
			set{_mengeneinheit = value;}
			get{return _mengeneinheit;}
		}

        [ConfigureProperty("GueltigAb", ConfigMode = EConfigMode.Template)]
        public virtual DateTime? GueltigAb
		{
			set{_gueltigab = value;}
			get{return _gueltigab;}
		}

        [ConfigureProperty("GueltigBis", ConfigMode = EConfigMode.Template)]
        public virtual DateTime? GueltigBis
		{
			set{_gueltigbis = value;}
			get{return _gueltigbis;}
		}

        [ConfigureProperty("Preisart", ConfigMode = EConfigMode.Template)]
        public virtual string Preisart
		{
			set{_preisart = value;}
			get{return _preisart;}
		}

        [ConfigureProperty("Rabattgruppe", ConfigMode = EConfigMode.Template)]
        public virtual string Rabattgruppe
		{
			set{_rabattgruppe = value;}
			get{return _rabattgruppe;}
		}
		#endregion
	}
}
