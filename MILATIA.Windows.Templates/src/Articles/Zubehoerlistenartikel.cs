/*
 * Abstract serializable Artikel subtype that also holds a reference to another Artikel, a quantity
 * and a sort number, all virtual Advanced-mode ConfigureProperty properties.
 */
using System;

using MILATIA.Configuration;

namespace MILATIA.Windows.Templates.Articles
{
	[Serializable()]
	[ConfigureClass()]
	public abstract class Zubehoerlistenartikel: Artikel
	{

		/// <summary>
		/// Null until assigned; it is a separate object from the Artikel that this instance itself
		/// is.
		/// </summary>
		private Artikel _artikel;
		[ConfigureProperty("Artikel",ConfigMode=EConfigMode.Advanced)]
		public virtual Artikel Artikel 
		{
			get
			{
			  return _artikel;
			}
			set
			{
				_artikel = value;
			}
		}
		
		
		/// <summary>
		/// A short, so quantities are limited to -32768..32767; the setter does not reject zero or
		/// negatives.
		/// </summary>
		private short _menge;
		[ConfigureProperty("Menge",ConfigMode=EConfigMode.Advanced)]
		public virtual short Menge
		{
			get
			{
				return _menge;
			}
			set
			{
				_menge = value;
			}
		}
		
		
		private short _sortnr;
    [ConfigureProperty("SortNr",ConfigMode=EConfigMode.Advanced)]
		public virtual short SortNr
		{
			get
			{
				return _sortnr;
			}
			set
			{
				_sortnr = value;
			}
		}

	}
}
