/*
 * Abstract pairing of a GenArt with an Einspeiser for the configuration framework. The two objects
 * are set through Read-mode properties. Create-mode properties read names and numbers straight
 * from those objects on every access. Nothing is cached, so a later change to either object shows
 * at once in the derived values.
 */
using System;

using MILATIA.Configuration;
using MILATIA.Collections;
using MILATIA.Windows.Templates;

using MILATIA.Windows.Templates;

namespace MILATIA.Windows.Templates.Articles {
	#region Class GenArtEinspKombi

	[Serializable]
    [ConfigureClass()]
	public abstract class GenArtEinspKombi : TemplateBase
    {
        #region Members

        /// <summary>
        /// Both start null, and the derived getters below dereference them without a check. GenArt
        /// and Einspeiser must therefore be set before any of those getters is read.
        /// </summary>
        private GenArt _genart = null;
        private Einspeiser _einsp = null;

        #endregion Members



		#region Constructor

		protected GenArtEinspKombi() {
		}

		#endregion Constructor


        #region Properties

        [ConfigureProperty("GenArt", ConfigMode = EConfigMode.Read)]
        public virtual GenArt GenArt
        {
            get { return _genart; }
            set { _genart = value; }
        }

        [ConfigureProperty("Einspeiser", ConfigMode = EConfigMode.Read)]
        public virtual Einspeiser Einspeiser
        {
            get { return _einsp; }
            set { _einsp = value; }
        }

        [ConfigureProperty("EinspeiserBez", ConfigMode = EConfigMode.Create)]
        public virtual string EinspeiserBez
        {
            // Returns the Einspeiser's Alias as the name. There is no setter.
            get { return _einsp.Alias; }
        }

        [ConfigureProperty("EinspeiserNr", ConfigMode = EConfigMode.Create)]
        public virtual short EinspeiserNr
        {
            get { return _einsp.EinspNr; }
        }

        [ConfigureProperty("GenartBez", ConfigMode = EConfigMode.Create)]
        public virtual string GenartBez
        {
            get { return _genart.Bez; }
        }

        [ConfigureProperty("GenartNr", ConfigMode = EConfigMode.Create)]
        public virtual int GenartNr
        {
            get { return _genart.GenArtNr; }
        }

        [ConfigureProperty("SortNr", ConfigMode = EConfigMode.Create)]
        public virtual int SortNr
        {
            // SortNr comes from the Einspeiser, not the GenArt, so all pairs with the same
            // Einspeiser share a sort number.
            get { return _einsp.SortNr; }
        }
        #endregion Properties
    }


    #endregion Class GenArtEinspKombi


}
