/*
 * Holds one language's descriptive data as a mutable record: name, number, ISO code, Windows code
 * page, a nested Language reference and two forms of icon. Every field has a public getter and
 * setter. The constructors never set SubSprachNr or IconByteArr, so these stay null until their
 * properties are assigned.
 */
using System;
using System.Resources;
using System.Drawing;

namespace MILATIA.Globalization
{
	[Serializable]
	public class Language 
	{
        public byte[] IconByteArr
        {
            get { return _iconByteArr; }
            set { _iconByteArr = value; }
        }

        public Nullable<Int16>  SubSprachNr
        {
            get { return _subLanguageNr; }
            set { _subLanguageNr = value; }
        }

        public Int16 WindowsCodePage
        {
            get { return _windowsCodePage; }
            set { _windowsCodePage = value; }
        }
		protected string _bez = "";
		protected string _isoCode = "";
		/// <summary>
		/// 1252 is kept only by the parameterless constructor; both other constructors overwrite
		/// it.
		/// </summary>
		protected Int16	_windowsCodePage = 1252;
		protected short	_languageNr;
		protected Language _subLanguage;
		protected System.Drawing.Bitmap	_icon;
        /// <summary>
        /// SubSprachNr and SubLanguage are stored separately, and nothing keeps them in step.
        /// </summary>
        protected Nullable<Int16> _subLanguageNr = null;
        protected byte[] _iconByteArr;

		#region Konstruktoren
		public Language()
		{}

		public Language(string Bez, short LanguageNr, string IsoCode, Int16 WindowsCodePage, Language SubLanguage)
		{
			_bez = Bez;
			_windowsCodePage = WindowsCodePage;
			_languageNr = LanguageNr;
			_isoCode = IsoCode;
			_subLanguage = SubLanguage;
		}
        public Language(string Bez, short LanguageNr, string IsoCode, Int16 WindowsCodePage, Language SubLanguage, System.Drawing.Bitmap Icon)
		{
			_bez = Bez;
			_windowsCodePage = WindowsCodePage;
			_languageNr = LanguageNr;
			_isoCode = IsoCode;
			_subLanguage = SubLanguage;
			_icon = Icon;
		}
		#endregion		

		#region Properties
		public Language SubLanguage
		{
			get { return _subLanguage; }
			set { _subLanguage = value; }
		}

		public string IsoCode
		{
			get { return _isoCode; }
			set { _isoCode = value; }
		}

		public short SprachNr
		{
			get { return _languageNr; }
			set { _languageNr = value; }
		}
		public string Bez
		{
			get { return _bez; }
			set { _bez = value; }
		}

		public System.Drawing.Bitmap  Icon
		{
			get { return _icon; }
			set { _icon = value; }
		}
		#endregion		
	}
}
