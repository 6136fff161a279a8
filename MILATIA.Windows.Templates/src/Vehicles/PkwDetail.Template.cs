using System;
using MILATIA.Configuration;

namespace MILATIA.Windows.Templates.Vehicles
{
	/// <summary>
	/// Beschreibt einen PkwDetail. Ein PkwDetail ist ein Infotreffer für einen Typen (im Gegensatz zum Detail im MasterDetail)
	/// </summary>
	[Serializable]
	[ConfigureClass]
	public abstract class PkwDetail : TemplateBase
	{
		#region Member
		/// <summary>
		/// Holds the default enum value until it is set.
		/// </summary>
		private EPkwDetail _detailtyp;
		/// <summary>
		/// Text fields start as empty strings, so a new instance never yields null for Bez or Wert.
		/// </summary>
		private string _bez = "";
		private string _wert = "";
		#endregion Member
		#region Properties
		/// <summary>
		/// Gibt die Art eines Infotreffers für einen Typen (im Gegensatz zum Detail im MasterDetail) zurück
		/// </summary>
		[ConfigureProperty("DetailTyp", ConfigMode = EConfigMode.Configured)]
		public EPkwDetail DetailTyp {
			get { return _detailtyp; }
			set {_detailtyp = value; }
		}
		/// <summary>
		/// Gibt die Beschreibung eines Infotreffers für einen Typen (im Gegensatz zum Detail im MasterDetail) zurück
		/// </summary>
		[ConfigureProperty("Bez", ConfigMode = EConfigMode.Configured)]
		public string Bez {
			get { return _bez; }
			set {_bez = value; }
		}
		/// <summary>
		/// Gibt den Wert eines Infotreffer für einen Typen (im Gegensatz zum Detail im MasterDetail) zurück
		/// </summary>
		[ConfigureProperty("Wert", ConfigMode = EConfigMode.Configured)]
		public string Wert {
			get { return _wert; }
			set {_wert = value; }
		}
		#endregion Properties
	}
}
