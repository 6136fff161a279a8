using System;
using MILATIA.Collections;
using MILATIA.Configuration;
using MILATIA.Windows.Templates.RepairTimes;
using MILATIA.Windows.Templates.Articles;
namespace MILATIA.Windows.Templates.Vehicles
{
	/// <summary>
	/// Beschriebt einen Typen-Basiseintrag
	/// </summary>
	[Serializable]
	[ConfigureClass]
	public abstract class Typenbasis : TemplateBase
	{
		#region Member
		/// <summary>
		/// Both build-year bounds stay null until set; null means the bound is unknown, not an open
		/// or closed range.
		/// </summary>
		protected DateTime? _bjBis = null;
		protected DateTime? _bjVon = null;
		/// <summary>
		/// Starts as an empty string, while the list and reference fields below start as null until
		/// a subclass or caller fills them.
		/// </summary>
		private string _FullBezTypen = "";
		protected bool _hasAw;
		protected bool _hasInsp;
		/// <summary>
		/// Numeric keys and flags start at zero and false, so an unset instance looks like a
		/// non-valid type with no repair times and no inspection data.
		/// </summary>
		protected int _herstellerNr;
		protected bool _isGueltig;
		protected int _tecdocTypNr;
		protected ETypArt _typ;
		/// <summary>
		/// Only the property setters change these fields; they do not keep the manufacturer object
		/// and HerstellerNr in step.
		/// </summary>
		protected Hersteller _hersteller;
		/// <summary>
		/// The property getters return these lists directly, so callers change the stored instance.
		/// </summary>
		protected ManagedList<Artikel> _artikel;
		protected ManagedList<Hauptarbeit> _arbeitswerte;
		#endregion Member
		#region Properties
		/// <summary>
		/// Gibt volle Bezeichnung des Typen zurück
		/// </summary>
		[ConfigureProperty("FullBezTypen", ConfigMode = EConfigMode.Configured)]
		public string FullBezTypen {
			get { return _FullBezTypen; }
			set {_FullBezTypen = value; }
		}
		/// <summary>
		/// Gibt Artikel zurück, die für den Typ zugelässig / nicht zugelässig sind
		/// </summary>
		[ConfigureProperty("Artikel", ConfigMode = EConfigMode.Configured)]
		public virtual ManagedList<Artikel> Artikel {
			get { return _artikel; }
			set {_artikel = value; }
		}
		/// <summary>
		/// Gibt die Arbeitswerte für den Typen zurück
		/// </summary>
		[ConfigureProperty("Arbeitswerte", ConfigMode = EConfigMode.Configured)]
		public virtual ManagedList<Hauptarbeit> Arbeitswerte {
			get { return _arbeitswerte; }
			set {_arbeitswerte = value; }
		}
		/// <summary>
		/// Gibt den Hersteller des Typen zurück 
		/// </summary>
		[ConfigureProperty("Hersteller", ConfigMode = EConfigMode.Configured)]
		public virtual Hersteller Hersteller {
			get { return _hersteller; }
			set {_hersteller = value; }
		}
		/// <summary>
		/// Bis-Baujahr des Typen
		/// </summary>
		[ConfigureProperty("BaujahrBis", ConfigMode = EConfigMode.Configured)]
		public virtual DateTime? BaujahrBis {
			get { return _bjBis; }
			set {_bjBis = value; }
		}
		/// <summary>
		/// Von-Baujahr des Typen
		/// </summary>
		[ConfigureProperty("BaujahrVon", ConfigMode = EConfigMode.Configured)]
		public virtual DateTime? BaujahrVon {
			get { return _bjVon; }
			set {_bjVon = value; }
		}
		/// <summary>
		/// Gibt die Herstellernummer des Typen zurück 
		/// </summary>
		[ConfigureProperty("HerstellerNr", ConfigMode = EConfigMode.Configured)]
		public virtual int HerstellerNr {
			get { return _herstellerNr; }
			set {_herstellerNr = value; }
		}
		/// <summary>
		/// Gibt an, ob zu dem Typen Arbeitswerte verfügbar sind
		/// </summary>
		[ConfigureProperty("HasArbeitswerte", ConfigMode = EConfigMode.Configured)]
		public virtual bool HasArbeitswerte {
			get { return _hasAw; }
			set {_hasAw = value; }
		}
		/// <summary>
		/// Gibt an, ob zu dem Typen Inspektionsdaten vorhanden sind
		/// </summary>
		[ConfigureProperty("HasInspektionsdaten", ConfigMode = EConfigMode.Configured)]
		public virtual bool HasInspektionsdaten {
			get { return _hasInsp; }
			set {_hasInsp = value; }
		}
		/// <summary>
		/// Gibt an, ob der Typ gültig ist
		/// </summary>
		[ConfigureProperty("IsGueltig", ConfigMode = EConfigMode.Configured)]
		public virtual bool IsGueltig {
			get { return _isGueltig; }
			set {_isGueltig = value; }
		}
		/// <summary>
		/// Gibt den Typ (PKW, KOMBI, LKW, MOTORRAD) des Typen zurück
		/// </summary>
		[ConfigureProperty("Typ", ConfigMode = EConfigMode.Configured)]
		public virtual ETypArt Typ {
			get { return _typ; }
			set {_typ = value; }
		}
		/// <summary>
		/// Gibt die TecDoc-Typennummer des Typen zurück 
		/// </summary>
		[ConfigureProperty("TecDocTypNr", ConfigMode = EConfigMode.Configured)]
		public virtual int TecDocTypNr {
			get { return _tecdocTypNr; }
			set {_tecdocTypNr = value; }
		}
		#endregion Properties
	}
}
