/*
 * Abstract template, built on ArbeitsWerteBase, holding only an AWArt code and its Bez text. Both
 * are virtual, tagged for template-mode configuration and null until set.
 */
using System;

using MILATIA.Globalization;
using MILATIA.Configuration;

namespace MILATIA.Windows.Templates.RepairTimes
{
	/// <summary>
	/// Vorlagenklasse einer Hauptarbeit bzw. Nebenarbeit
	/// </summary>
	[Serializable]
	[ConfigureClass()]
	public abstract class AwArt : ArbeitsWerteBase
	{
		#region Eigenschaften
		private string _awart;
		private string _bez;

        [ConfigureProperty("AWArt", ConfigMode = EConfigMode.Template)]
		public virtual string AWArt
		{
			set{_awart = value;}
			get{return _awart;}
		}
        [ConfigureProperty("Bez", ConfigMode = EConfigMode.Template)]
		public virtual string Bez
		{
			set{_bez = value;}
			get{return _bez;}
		}
		#endregion

	}
}
