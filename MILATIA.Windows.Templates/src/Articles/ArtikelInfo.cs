/*
 * Abstract, serializable article-information record for the configuration framework. Each value is
 * a plain field behind a property tagged with ConfigureProperty in Read mode under its own name.
 * The constructor is protected, so only a subclass creates instances. The strings start empty, the
 * two nullable enums start null and AnzeigeSofort starts false.
 */
using System;

using MILATIA.Configuration;
using MILATIA.Collections;
using MILATIA.Windows.Templates;

using MILATIA.Windows.Templates;

namespace MILATIA.Windows.Templates.Articles {
	#region Class ArtikelInfo

	[Serializable]
	[ConfigureClass()]
	public abstract class ArtikelInfo : TemplateBase
	{
        #region Members


        private string _bez = "";
        private string _informationsart = "";
        /// <summary>
        /// Stays null until set, so readers must check HasValue before they use Value.
        /// </summary>
        private Nullable<EInformationsTyp> _informationstyp = null;
        /// <summary>
        /// InfoArt holds an enum value while _informationsart holds free text. The two are set
        /// independently, and nothing here keeps them in step.
        /// </summary>
        private Nullable<EInformationsArt> _infoArt = null;
        private bool _anzeigesofort = false;

        /// <summary>
        /// Both start as empty strings, not null, so reading them before they are set gives an
        /// empty string.
        /// </summary>
        private string _dummy1 = "";
        private string _dummy2 = "";

        #endregion Members


		#region Constructor

		protected ArtikelInfo() {
		}

		#endregion Constructor


        #region Properties

        /// <summary>
        /// Dummy2 and Dummy1 are not virtual, unlike the other properties, so a subclass cannot
        /// override them.
        /// </summary>
        [ConfigureProperty("Dummy2", ConfigMode = EConfigMode.Read)]
        public string Dummy2
        {
            get { return _dummy2; }
            set { _dummy2 = value; }
        }


        [ConfigureProperty("Dummy1", ConfigMode = EConfigMode.Read)]
        public string Dummy1
        {
            get { return _dummy1; }
            set { _dummy1 = value; }
        }


        [ConfigureProperty("InfoArt", ConfigMode = EConfigMode.Read)]
        public virtual Nullable<EInformationsArt> InfoArt
        {
            get { return _infoArt; }
            set { _infoArt = value; }
        }

        [ConfigureProperty("Informationsart", ConfigMode = EConfigMode.Read)]
        public virtual string Informationsart
        {
            get { return _informationsart; }
            set { _informationsart = value; }
        }

        [ConfigureProperty("Bez", ConfigMode = EConfigMode.Read)]
        public virtual string Bez
        {
            get { return _bez; }
            set { _bez = value; }
        }

        [ConfigureProperty("AnzeigeSofort", ConfigMode = EConfigMode.Read)]
        public virtual bool AnzeigeSofort
        {
            get { return _anzeigesofort; }
            set { _anzeigesofort = value; }
        }

        // Optional Datenfeld
        [ConfigureProperty("Informationstyp", ConfigMode = EConfigMode.Read)]
        public virtual Nullable<EInformationsTyp> Informationstyp
        {
            get { return _informationstyp; }
            set { _informationstyp = value; }
        }
        #endregion Properties
    }


    #endregion Class ArtikelInfo
}
