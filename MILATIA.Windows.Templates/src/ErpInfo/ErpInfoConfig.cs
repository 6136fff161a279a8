/*
 * Abstract ERP connection settings built on ErpInfoBase. The URL, language and country are kept in
 * fields. The user name, password and currency properties throw NotImplementedException in both
 * accessors until a subclass overrides them. GetAsDataTable reads every public property, so a
 * subclass must override all three before it calls that method.
 */
using System;

using MILATIA.Collections;
using MILATIA.Windows.Templates;
using MILATIA.Globalization;

namespace MILATIA.Windows.Templates.ErpInfo {
	#region Class ErpInfoConfig

	public abstract class ErpInfoConfig : ErpInfoBase
	{
        #region Members

        private String _url;
        /// <summary>
        /// Language and Country start as new default instances rather than null. They are
        /// protected, so subclasses can assign them directly.
        /// </summary>
        protected Language _sprache = new Language();
        protected Country _land = new Country();
        #endregion Members

        #region Constructor

        protected ErpInfoConfig()
        {
        }
        #endregion Constructor



        #region Properties

        public virtual String Url
        {
            get { return _url; }
            set { _url = value; }
        }

        public virtual Language Sprache
        {
            get { return _sprache; }
            set { _sprache = value; }
        }

        public virtual Country Land
        {
            get { return _land; }
            set { _land = value; }
        }

        /// <summary>
        /// Does nothing here. It is virtual, unlike ReloadConfig on Articles, so a subclass can
        /// supply the reload.
        /// </summary>
        public virtual void ReloadConfig()
        {
        }
        public virtual string Benutzername
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public virtual string Passwort
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public virtual string Waehrung
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }
        #endregion Properties

    }
    #endregion Class ErpInfoConfig
}
