using System;
using System.Collections;
using System.Collections.Generic;
using MILATIA.Configuration;

namespace MILATIA.Windows.Templates.Articles
{
	/// <summary>
	/// Beschreibt einen Artikel in einer Stückliste mit Menge, Sortierung und Koordinaten in der Stücklistengrafik.
	/// </summary>
	[Serializable]
	[ConfigureClass]
	public abstract class Stuecklistenartikel : TemplateBase
	{
		#region Member
		private Artikel _artikel;
		/// <summary>
		/// Short is used for quantity and sort order, so large values overflow when a caller casts
		/// them to short.
		/// </summary>
		private short _menge;
		private short _sortnr;
		/// <summary>
		/// Maps an integer key to an untyped list of coordinates; the element type is not checked.
		/// </summary>
		private Dictionary<int, ArrayList> _bildkoordinaten;
		#endregion Member
		#region Properties
		/// <summary>
		/// Gibt das Artikelobjekt des Artikels in der Stückliste zurück
		/// </summary>
		[ConfigureProperty("Artikel", ConfigMode = EConfigMode.Configured)]
		public virtual Artikel Artikel {
			get { return _artikel; }
			set { _artikel = value; }
		}
		/// <summary>
		/// Gibt die Menge des Artikels innerhalb der Stückliste zurück
		/// </summary>
		[ConfigureProperty("Menge", ConfigMode = EConfigMode.Configured)]
		public virtual short Menge {
			get { return _menge; }
			set {_menge = value; }
		}
		/// <summary>
		/// Gibt die Sortierung des Artikels innerhalb der Stückliste zurück
		/// </summary>
		[ConfigureProperty("SortNr", ConfigMode = EConfigMode.Configured)]
		public virtual short SortNr
		{
			get { return _sortnr; }
			set { _sortnr = value; }
		}
		/// <summary>
		/// Gibt die Grafikpositionen/Koordinaten innerhalb der Stücklistengrafik zurück
		/// </summary>
		[ConfigureProperty("BildKoordinaten", ConfigMode = EConfigMode.Configured)]
		public Dictionary<int, ArrayList> BildKoordinaten
		{
			get { return _bildkoordinaten; }
			set { _bildkoordinaten = value; }
		}
		#endregion Properties
	}
}
