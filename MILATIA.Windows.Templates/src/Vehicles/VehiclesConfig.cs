/*
 * Abstract configuration holder for vehicle data, exposing a language and a country and reloading
 * its values through Configure on request.
 */
namespace MILATIA.Windows.Templates.Vehicles
{
    using System;
    using System.Xml.Serialization;

    using MILATIA.Configuration;
    using MILATIA.Globalization;

    [Serializable()]
    [ConfigureClass]
    public abstract class VehiclesConfig : TemplateBase
    {
        /// <summary>
        /// Created with the field, so Sprache and Land are non-null unless a caller assigns null.
        /// </summary>
        protected Language _sprache = new Language();
        protected Country _land = new Country();
        protected string _benutzername = "";
        protected string _passwort = "";

        [ConfigureProperty("Sprache", ConfigMode = EConfigMode.Out)]
        public virtual Language Sprache
        {
            get { return _sprache; }
            set { _sprache = value; }
        }

        [ConfigureProperty("Land", ConfigMode = EConfigMode.Out)]
        public virtual Country Land
        {
            get { return _land; }
            set { _land = value; }
        }

        public virtual void ReloadConfig()
        {
            // A fresh Configure is created on each call and given this instance; nothing is cached
            // between reloads.
            Configure cfg = new Configure();
            cfg.LoadConfig(this);
        }

        protected VehiclesConfig()
        {

        }




    }//class
}//namespace
