/*
 * Abstract serializable template pairing a manufacturer number with a reference number and a
 * manufacturer text, all virtual properties tagged ConfigureProperty in Advanced mode.
 */
using System;

using MILATIA.Configuration;

namespace MILATIA.Windows.Templates.Articles
{
	[Serializable()]
	[ConfigureClass()]
	public abstract class ArtikelReferenzNr : TemplateBase
	{
		
		/// <summary>
		/// The setter stores any int, including zero and negatives, and the getter returns 0 until
		/// a value is assigned.
		/// </summary>
		private int _herstellernr;
		[ConfigureProperty("HerstellerNr",ConfigMode=EConfigMode.Advanced)]
		public virtual int HerstellerNr
		{
			get
			{
				return _herstellernr;
			}
			set
			{
				_herstellernr = value;
			}
		}
		
		/// <summary>
		/// Empty string by default, as is _herbez; the setters store null unchanged if given it.
		/// </summary>
		private string _referenznr="";
		[ConfigureProperty("ReferenzNr",ConfigMode=EConfigMode.Advanced)]
		public virtual string ReferenzNr
		{
			get
			{
				return _referenznr;
			}
			set
			{
				_referenznr = value;
			}
		}
		
		private string _herbez="";
		[ConfigureProperty("HerBez",ConfigMode=EConfigMode.Advanced)]
		public virtual string HerBez
		{
			get
			{
				return _herbez;
			}
			set
			{
				_herbez = value;
			}
		}
		
	}
}
