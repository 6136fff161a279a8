/*
 * Abstract axle template. It carries labels for type, design, brakes, body, wheel fixing and hub
 * system, numeric ranges for load, track width and ride height, and arrays of model, wheelbase and
 * brake-size sub-positions. Every property is virtual and tagged for configuration, but the base
 * stores nothing: each getter throws NotImplementedException and each setter discards its value.
 * Data therefore exists only in a subclass that overrides both accessors.
 */
using System;
using MILATIA.Configuration;

namespace MILATIA.Windows.Templates.Vehicles
{
    /// <summary>
    /// Achse
    /// </summary>
    [Serializable()]
    [ConfigureClass()]
    public abstract class Achse : Typenbasis
    {
        #region Eigenschaften

        [ConfigureProperty("Bez", ConfigMode = EConfigMode.AdditiveWithDynamicItems)]
        public virtual string Bez
        {
            // Overriding only the getter is not enough. A value assigned through this setter is
            // lost, so a subclass that wants a set value to be read back must override the setter
            // with its own storage.
            get { throw new NotImplementedException(); }
            set { }
        }

        [ConfigureProperty("ModellNr", ConfigMode = EConfigMode.AdditiveWithDynamicItems)]
        public virtual int ModellNr
        {
            // ModellNr is an int while SortNr below is a short, so sort numbers above 32767 cannot
            // be stored.
            get { throw new NotImplementedException(); }
            set { }
        }

        [ConfigureProperty("SortNr", ConfigMode = EConfigMode.AdditiveWithDynamicItems)]
        public virtual short SortNr
        {
            get { throw new NotImplementedException(); }
            set { }
        }

        [ConfigureProperty("Achsart", ConfigMode = EConfigMode.AdditiveWithDynamicItems)]
        public virtual string Achsart
        {
            // Achsart and the following descriptive fields are plain strings with no enum or
            // lookup behind them in this class.
            get { throw new NotImplementedException(); }
            set { }
        }

        [ConfigureProperty("Ausfuehrung", ConfigMode = EConfigMode.AdditiveWithDynamicItems)]
        public virtual string Ausfuehrung
        {
            get { throw new NotImplementedException(); }
            set { }
        }

        [ConfigureProperty("Bremsenausfuehrung", ConfigMode = EConfigMode.AdditiveWithDynamicItems)]
        public virtual string Bremsenausfuehrung
        {
            get { throw new NotImplementedException(); }
            set { }
        }

        [ConfigureProperty("Achskoerper", ConfigMode = EConfigMode.AdditiveWithDynamicItems)]
        public virtual string Achskoerper
        {
            get { throw new NotImplementedException(); }
            set { }
        }

        /// <summary>
        /// Max. Achslast Von
        /// </summary>
        [ConfigureProperty("AchslastVon", ConfigMode = EConfigMode.AdditiveWithDynamicItems)]
        public virtual int AchslastVon
        {
            // AchslastVon and AchslastBis form a range. Nothing here checks that Von is not above
            // Bis, so a subclass or caller must keep that order.
            get { throw new NotImplementedException(); }
            set { }
        }

        /// <summary>
        /// Max. Achslast Bis
        /// </summary>
        [ConfigureProperty("AchslastBis", ConfigMode = EConfigMode.AdditiveWithDynamicItems)]
        public virtual int AchslastBis
        {
            get { throw new NotImplementedException(); }
            set { }
        }

        [ConfigureProperty("Radbefestigung", ConfigMode = EConfigMode.AdditiveWithDynamicItems)]
        public virtual string Radbefestigung
        {
            get { throw new NotImplementedException(); }
            set { }
        }

        /// <summary>
        /// Spurweite in mm
        /// </summary>
        [ConfigureProperty("Spurweite", ConfigMode = EConfigMode.AdditiveWithDynamicItems)]
        public virtual short Spurweite
        {
            // Declared as short, so a track width in mm is limited to 32767; a value such as 40000
            // does not fit the type.
            get { throw new NotImplementedException(); }
            set { }
        }

        [ConfigureProperty("Nabensystem", ConfigMode = EConfigMode.AdditiveWithDynamicItems)]
        public virtual string Nabensystem
        {
            get { throw new NotImplementedException(); }
            set { }
        }

        /// <summary>
        /// Fahrhöhe je Von
        /// </summary>
        [ConfigureProperty("FahrhoeheVon", ConfigMode = EConfigMode.AdditiveWithDynamicItems)]
        public virtual short FahrhoeheVon
        {
            // Same short range as Spurweite, and the Von and Bis pair is not checked against each
            // other here.
            get { throw new NotImplementedException(); }
            set { }
        }

        /// <summary>
        /// Fahrhöhe je bis
        /// </summary>
        [ConfigureProperty("FahrhoeheBis", ConfigMode = EConfigMode.AdditiveWithDynamicItems)]
        public virtual short FahrhoeheBis
        {
            get { throw new NotImplementedException(); }
            set { }
        }

        /// <summary>
        /// Unterpositionen zu der Achse Baumuster
        /// </summary>
        [ConfigureProperty("Baumuster", ConfigMode = EConfigMode.AdditiveWithDynamicItems)]
        public virtual AchsBaumuster[] Baumuster
        {
            // These are arrays rather than lists, so an override returns a fixed-size collection
            // and callers cannot add sub-positions through it.
            get { throw new NotImplementedException(); }
            set { }
        }

        /// <summary>
        /// Unterpositionen zu der Achse Radstände
        /// </summary>
        [ConfigureProperty("Radstaende", ConfigMode = EConfigMode.AdditiveWithDynamicItems)]
        public virtual AchsRadstand[] Radstaende
        {
            get { throw new NotImplementedException(); }
            set { }
        }

        /// <summary>
        /// Unterpositionen zu der Achse Bremsengrößen
        /// </summary>
        [ConfigureProperty("Bremsengroessen", ConfigMode = EConfigMode.AdditiveWithDynamicItems)]
        public virtual AchsBremsengroesse[] Bremsengroessen
        {
            get { throw new NotImplementedException(); }
            set { }
        }

        #endregion
    }
}
