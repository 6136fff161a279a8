using System;
using MILATIA.Configuration;

namespace MILATIA.Windows.Templates.Articles
{
	/// <summary>
	/// Beschreibt ein PDF-Objekt
	/// </summary>
	[Serializable]
	[ConfigureClass]
	public class Pdf : TemplateBase
	{
		#region Member
		/// <summary>
		/// Both strings start as empty, not null, so a fresh PDF entry has an empty name and URL.
		/// </summary>
		private string _bez = "";
		private string _url = "";
		#endregion Member
		#region Properties
		/// <summary>
		/// Gibt die Bezeichnung des PDFs aus
		/// </summary>                             
		[ConfigureProperty("Bez", ConfigMode = EConfigMode.Configured)]
		public virtual string Bez
		{
			get { return _bez; }
			set { _bez = value; }
		}
		/// <summary>
		/// Gibt die URL zum PDF-Dokument zurück
		/// </summary>
		[ConfigureProperty("Url", ConfigMode = EConfigMode.Configured)]
		public virtual string Url
		{
			// The URL is stored as given and is not checked here.
			get { return _url; }
			set { _url = value; }
		}
		#endregion Properties
	}
}
