/*
 * Abstract settings template for article projects. Currency, language and country are virtual
 * properties marked for template-mode configuration. ReloadConfig hands the instance to a fresh
 * Configure loader.
 */
using System;

using MILATIA;
using MILATIA.Globalization;
using MILATIA.Configuration;

namespace MILATIA.Windows.Templates.Articles
{
	/// <summary>
	/// Vorlagenklasse von Artikeleinstellungen
	/// </summary>
	[Serializable]
	[ConfigureClass()]
	public abstract class ArticlesConfig : TemplateBase
	{
		#region Anwendungsbackingfields
		protected string _waehrung = "";
		/// <summary>
		/// Language and Country start as new objects, so their getters return non-null until a
		/// caller assigns null. Waehrung likewise starts as an empty string rather than null.
		/// </summary>
		protected Language _sprache = new Language();
		protected Country _land = new Country();
		protected string _benutzername = "";
		protected string _passwort = "";
		#endregion

		#region Anwendungseigenschaften

        [ConfigureProperty("Waehrung", ConfigMode = EConfigMode.Template)]
		public virtual string Waehrung
		{
			set{_waehrung = value;}
			get{return _waehrung;}
		}

        [ConfigureProperty("Sprache", ConfigMode = EConfigMode.Template)]
		public virtual Language Sprache
		{
			set{_sprache = value;}
			get{return _sprache;}
		}

        [ConfigureProperty("Land", ConfigMode = EConfigMode.Template)]
		public virtual Country Land
		{
			set{_land = value;}
			get{return _land;}
		}
		#endregion

        /// <summary>
        /// Einstellungen aus der Config eines Artikelprojektes uebernehmen.
        /// Anwendungsbeispiel: Zuvor wurden Daten mit ds_add zurueckgeschrieben.
        /// </summary>
        public virtual void ReloadConfig()
        {
            // A new Configure is created on each call and not kept, so no loader state carries
            // over from one reload to the next.
            Configure conf = new Configure();
            conf.LoadConfig(this);
        }
	}
}
