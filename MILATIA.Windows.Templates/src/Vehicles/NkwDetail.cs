/*
 * Concrete name-value pair used in Nkw detail lists. Bez and Wert are strings starting empty, and
 * unlike its sibling templates the class is not abstract, so it can be created directly.
 */
using System;

using MILATIA.Globalization;
using MILATIA.Configuration;

namespace MILATIA.Windows.Templates.Vehicles
{
	/// <summary>
	/// Vorlagenklasse eines NkwDetails
	/// </summary>
	[Serializable]
	[ConfigureClass()]
	public class NkwDetail : TemplateBase
	{
		private string _bez = "";
		private string _wert = "";

        [ConfigureProperty("Bez", ConfigMode = EConfigMode.Template)]
        public string Bez
		{
			set{_bez = value;}
			get{return _bez;}
		}
        [ConfigureProperty("Wert", ConfigMode = EConfigMode.Template)]
        public string Wert
		{
			set{_wert = value;}
			get{return _wert;}
		}
	}
}
