/*
 * Abstract configuration template for repair-time data. It holds a language and a country, plus
 * slots for user name, password and currency, each as a virtual property tagged for configuration.
 */
using System;
using MILATIA.Configuration;
using MILATIA.Globalization;

namespace MILATIA.Windows.Templates.RepairTimes
{
    [Serializable()]
    [ConfigureClass()]
    public abstract class ArbeitsWerteConfig : ArbeitsWerteBase 
    {
        #region Member
        /// <summary>
        /// Both globalization objects are created when the instance is built, so Sprache and Land
        /// are non-null until a caller assigns null.
        /// </summary>
        protected MILATIA.Globalization.Language _sprache = new MILATIA.Globalization.Language();
        protected MILATIA.Globalization.Country _land = new MILATIA.Globalization.Country();
        #endregion

        #region Eigenschaften

        /// <summary>
        /// The setter accepts null and replaces the default instance created above.
        /// </summary>
        [ConfigureProperty("Sprache", ConfigMode = EConfigMode.AdditiveWithDynamicItems)]
         public virtual MILATIA.Globalization.Language Sprache
        {
            get { return _sprache; }
            set { _sprache = value; }
        }

        [ConfigureProperty("Land", ConfigMode = EConfigMode.AdditiveWithDynamicItems)]
        public virtual MILATIA.Globalization.Country Land
        {
            get { return _land; }
            set { _land = value; }
        }

        /// <summary>
        /// Aktuallisert die Instanz, aufgrund der Werte aus der Configdatei
        /// </summary>
        public virtual void ReloadConfig()
        {
        }

        [ConfigureProperty("Benutzername", ConfigMode = EConfigMode.AdditiveWithDynamicItems)]
        public virtual string Benutzername
        {
            // Benutzername, Passwort and Waehrung have no backing field. Both accessors throw
            // NotImplementedException, so a subclass must override them before they can be read or
            // set.
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        [ConfigureProperty("Passwort", ConfigMode = EConfigMode.AdditiveWithDynamicItems)]
        public virtual string Passwort
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        [ConfigureProperty("Waehrung", ConfigMode = EConfigMode.AdditiveWithDynamicItems)]
        public virtual string Waehrung
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }
        #endregion
    }
}
