using System;
using MILATIA.Configuration;

namespace MILATIA.Windows.Templates.Articles
{
	/// <summary>
	/// Beschreibt eine Koordinate zu einer Kontextsensitiven Grafik. Ein Koordinatenpaar wird mit ID in der Grafik benannt.
	/// ID 0 ist definiert als "Start"-Koordinatenpaar und enthält die Pixeldimensionen der Grafik sowie einen Erklärungstext dazu.
	/// </summary>
	[Serializable]
	[ConfigureClass]
	public abstract class KontextKoordinate : TemplateBase
	{
		#region Member
		/// <summary>
		/// Each coordinate is nullable, so an unset value stays null; the class summary treats ID 0
		/// as the start pair that holds the graphic's pixel size.
		/// </summary>
		private short? _x1 = null;
		private short? _y1 = null;
		private short? _x2 = null;
		private short? _y2 = null;
		/// <summary>
		/// The type selects rectangle or circle, which decides how the two point pairs are read.
		/// </summary>
		private EKontextGrafikTyp _typ;
		#endregion Member
		#region Properties
		/// <summary>
		/// Gibt den ersten X-Wert zurück
		/// </summary>
		[ConfigureProperty("X1", ConfigMode = EConfigMode.Configured)]
		public virtual short? X1 {
			// Short limits values to −32768 through 32767 pixels.
			get { return _x1; }
			set {_x1 = value; }
		}
		/// <summary>
		/// Gibt den zweiten X-Wert zurück
		/// </summary>
		[ConfigureProperty("X2", ConfigMode = EConfigMode.Configured)]
		public virtual short? X2 {
			get { return _x2; }
			set {_x2 = value; }
		}
		/// <summary>
		/// Gibt den ersten Y-Wert zurück
		/// </summary>
		[ConfigureProperty("Y1", ConfigMode = EConfigMode.Configured)]
		public virtual short? Y1 {
			get { return _y1; }
			set {_y1 = value; }
		}
		/// <summary>
		/// Gibt den zweiten Y-Wert zurück
		/// </summary>
		[ConfigureProperty("Y2", ConfigMode = EConfigMode.Configured)]
		public virtual short? Y2 {
			get { return _y2; }
			set {_y2 = value; }
		}
		/// <summary>
		/// Gibt den Typ (Rechteck, Kreis) der Koordinate zurück
		/// </summary>
		[ConfigureProperty("Typ", ConfigMode = EConfigMode.Configured)]
		public virtual EKontextGrafikTyp Typ {
			get { return _typ; }
			set {_typ = value; }
		}
		#endregion Properties
	}
}
