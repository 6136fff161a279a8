/*
 * Abstract serializable template holding a usage number string and a boolean display flag, each
 * exposed through a virtual property tagged ConfigureProperty in Advanced mode.
 */
using System;

using MILATIA.Configuration;

namespace MILATIA.Windows.Templates.Articles
{
	[Serializable()]
	[ConfigureClass()]
	public abstract class ArtikelGebrauchsNr : TemplateBase
	{
		
		/// <summary>
		/// Starts as an empty string, so GebrauchsNr reads empty rather than null until a caller
		/// assigns a value.
		/// </summary>
		private string _gebrauchsnr="";
		[ConfigureProperty("GebrauchsNr",ConfigMode=EConfigMode.Advanced)]
		public virtual string GebrauchsNr
		{
			get
			{
				return _gebrauchsnr;
			}
			set
			{
				_gebrauchsnr = value;
			}
		}

		
		private bool _anzeigesofort;
		[ConfigureProperty("AnzeigeSofort",ConfigMode=EConfigMode.Advanced)]
		public virtual bool AnzeigeSofort
		{
			get
			{
				return _anzeigesofort;
			}
			set
			{
				_anzeigesofort = value;
			}
		}
	}
}
