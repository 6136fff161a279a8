/*
 * Abstract serializable template with a GenArtNr number and a Bez text, both virtual Advanced-mode
 * ConfigureProperty properties.
 */
using System;

using MILATIA.Configuration;

namespace MILATIA.Windows.Templates.Articles
{
	[Serializable()]
	[ConfigureClass()]
	public abstract class GenArt : TemplateBase
	{
		
		private int _genartnr;
		[ConfigureProperty("GenArtNr",ConfigMode=EConfigMode.Advanced)]
		public virtual int GenArtNr
		{
			get
			{
				return _genartnr;
			}
			set
			{
				_genartnr = value;
			}
		}
		
		/// <summary>
		/// Empty string by default, so Bez reads empty, not null, until a caller sets it.
		/// </summary>
		private string _bez="";
		[ConfigureProperty("Bez",ConfigMode=EConfigMode.Advanced)]
		public virtual string Bez
		{
			get
			{
				return _bez;
			}
			set
			{
				_bez = value;
			}
		}
		
	}
}
