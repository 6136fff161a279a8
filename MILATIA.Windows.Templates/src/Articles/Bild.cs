/*
 * Serializable template for a picture, holding a number, a description, a path string and a
 * dictionary of positions keyed by int, plus a protected bitmap for subclasses. Every property
 * only stores and returns its field, and nothing here loads the file named by BildPath into _bild.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using MILATIA.Base.Windows;
using MILATIA.Collections;
using MILATIA.Configuration;
using MILATIA.Globalization;
using System.Xml.Serialization;

namespace MILATIA.Windows.Templates.Articles
{
  /// <summary>
  /// Diese Klasse stellt ein Bild eines Barcodes/Artikels dar.
  /// </summary>
  [Serializable()]
	[ConfigureClass()]
	public class Bild : TemplateBase
	{
		/// <summary>
		/// Public parameterless constructor; it leaves KoordinatenDictionary and _bild null.
		/// </summary>
		public Bild()
		{
		}
		
		private string _bez="";
		
		private string _bildpath="";
		
		/// <summary>
		/// Protected and without a property in this class, so only subclasses read or set it; null
		/// until they do.
		/// </summary>
		protected Bitmap _bild;
		
		private int _bildnr;
		[ConfigureProperty("BildNr",ConfigMode=EConfigMode.Advanced)]
		public virtual int BildNr
		{
			get
			{
				return _bildnr;
			}
			set
			{
				_bildnr=value;
			}
		}

		/// <summary>
		/// Null until a dictionary is assigned. The property is not virtual, unlike the others
		/// here, so subclasses cannot override it.
		/// </summary>
		private Dictionary<int, ManagedImagePosition> _koordinatendictionary;
		[ConfigureProperty("KoordinatenDictionary", ConfigMode = EConfigMode.Advanced)]
		public Dictionary<int, ManagedImagePosition> KoordinatenDictionary
		{
			get
			{
				return _koordinatendictionary;
			}
			set
			{
				_koordinatendictionary = value;
			}
		}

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

		[ConfigureProperty("BildPath",ConfigMode=EConfigMode.Advanced)]
		public virtual string BildPath
		{
			get
			{
				return _bildpath;
			}
			set
			{
				_bildpath=value;
			}
		}	
	}
}
