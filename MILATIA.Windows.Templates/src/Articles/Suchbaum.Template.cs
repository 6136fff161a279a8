using System;
using MILATIA.Configuration;
using MILATIA.Windows.Templates.Vehicles;

namespace MILATIA.Windows.Templates.Articles
{
	/// <summary>
	/// Beschreibt einen Suchbaum zu einer Typart und optional einem TecDoc-Typen.
	/// </summary>
	[Serializable]
	[ConfigureClass]
	public abstract class Suchbaum : TemplateBase
	{
		#region Member
		/// <summary>
		/// A short ID limits values to −32768 through 32767.
		/// </summary>
		private short _suchbaumID;
		/// <summary>
		/// Null means the search tree applies to the type kind alone, without a specific TecDoc
		/// type.
		/// </summary>
		private int? _tecdocTypNr = null;
		private ETypArt _typArt;
		#endregion Member
		#region Properties
		/// <summary>
		/// Gibt die Such-ID des Suchbaums zurück
		/// </summary>
		[ConfigureProperty("SuchbaumID", ConfigMode = EConfigMode.Configured)]
		public virtual short SuchbaumID {
			get { return _suchbaumID; }
			set {_suchbaumID = value; }
		}
		/// <summary>
		/// Gibt den Typen zurück
		/// </summary>
		[ConfigureProperty("TypArt", ConfigMode = EConfigMode.Configured)]
		public virtual ETypArt TypArt {
			get { return _typArt; }
			set {_typArt = value; }
		}
		/// <summary>
		/// Gibt die Tecdoc Typennummer zurück
		/// </summary>
		[ConfigureProperty("TecdocTypNr", ConfigMode = EConfigMode.Configured)]
		public virtual int? TecdocTypNr {
			get { return _tecdocTypNr; }
			set {_tecdocTypNr = value; }
		}
		#endregion Properties
	}
}
