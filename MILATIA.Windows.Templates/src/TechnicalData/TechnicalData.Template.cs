using MILATIA.Collections;
using MILATIA.Configuration;
using MILATIA.Globalization;
using MILATIA.Base.Windows;

namespace MILATIA.Windows.Templates.TechnicalData
{
	/// <summary>
	/// Repräsentiert den TechnicalData Dal mit seinen abgerufenen Managementdaten
	/// </summary>
	public abstract class TechnicalData : DalVorlage
	{
		/// <summary>
		/// Both fields start as null until a subclass or caller assigns them.
		/// </summary>
		protected TechnicalDataConfig _Config;
		protected TechnicalDataService _TechnicalDataService;

		#region Properties

		/// <summary>
		/// Gets / Sets the Verbindungsobjekt zum Webservice
		/// </summary>
		public virtual TechnicalDataService TechnicalDataService 
		{
			get { return _TechnicalDataService; }
			set { _TechnicalDataService = value; }
		}
		/// <summary>
		/// Gets / Sets die Konfiguration des TechischenDatendienstes
		/// </summary>
		public virtual TechnicalDataConfig Config 
		{
			get { return _Config; }
			set { _Config = value; }
		}
		#endregion Properties
	}
}
