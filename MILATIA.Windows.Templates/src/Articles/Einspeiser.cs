/*
 * Holds one catalogue supplier's data behind virtual properties tagged for ConfigureProperty in
 * Read mode under their own names. The plain values live in private fields with fixed defaults,
 * while the address and logo properties throw on read until a derived class supplies them.
 * GenArtEinspKombi reads Alias, EinspNr and SortNr from the instance it holds.
 */
using System;

using MILATIA.Windows.Templates;
using MILATIA.Collections;
using MILATIA.Configuration;

namespace MILATIA.Windows.Templates.Articles
{
    #region Class Einspeiser

    /// <summary>
    /// Supplier of catalogue data, identified by EinspNr; Alias and SortNr are read through
    /// GenArtEinspKombi.
    /// </summary>
    [Serializable]
    [ConfigureClass()]
    public abstract class Einspeiser : TemplateBase
    {
        #region Members

        /// <summary>
        /// Text fields start as empty strings rather than null, so their getters never return null
        /// unless null is assigned.
        /// </summary>
        private string _marke = "";
        private string _alias = "";
        private string _match = "";
        /// <summary>
        /// Null leaves it undecided whether this supplier is an ALieferant.
        /// </summary>
        private Nullable<bool> _alief = null;
        /// <summary>
        /// Numeric fields start at zero, so an unset EinspNr cannot be told apart from a supplier
        /// numbered 0.
        /// </summary>
        private short _einspnr = 0;
        private short _prio = 0;
        private short _sortnr = 0;
        /// <summary>
        /// Protected so that derived classes can back the EinspeiserAdresse property with it.
        /// </summary>
        protected EinspeiserAdresse _einspadr;

        #endregion Members


        #region Constructor

        protected Einspeiser()
        {
        }

        #endregion Constructor


        #region Properties

        /// <summary>
        /// GenArtEinspKombi.EinspeiserNr returns this value directly, with no null check on the
        /// Einspeiser it holds.
        /// </summary>
        [ConfigureProperty("EinspNr", ConfigMode = EConfigMode.Read)]
        public virtual short EinspNr
        {
            get { return _einspnr; }
            set { _einspnr = value; }
        }

        [ConfigureProperty("Marke", ConfigMode = EConfigMode.Read)]
        public virtual string Marke
        {
            get { return _marke; }
            set { _marke = value; }
        }

        [ConfigureProperty("Alias", ConfigMode = EConfigMode.Read)]
        public virtual string Alias
        {
            get { return _alias; }
            set { _alias = value; }
        }

        [ConfigureProperty("Match", ConfigMode = EConfigMode.Read)]
        public virtual string Match
        {
            get { return _match; }
            set { _match = value; }
        }

        [ConfigureProperty("Prio", ConfigMode = EConfigMode.Read)]
        public virtual short Prio
        {
            get { return _prio; }
            set { _prio = value; }
        }

        /// <summary>
        /// Stored as short here, but GenArtEinspKombi.SortNr returns it as int by implicit
        /// widening, so a value of 250 arrives there unchanged as 250.
        /// </summary>
        [ConfigureProperty("SortNr", ConfigMode = EConfigMode.Read)]
        public virtual short SortNr
        {
            get { return _sortnr; }
            set { _sortnr = value; }
        }

        /// <summary>
        /// Three states are possible: true, false and null, so readers must treat null apart from
        /// false.
        /// </summary>
        [ConfigureProperty("ALieferant", ConfigMode = EConfigMode.Read)]
        public virtual Nullable<bool> ALieferant
        {
            get { return _alief; }
            set { _alief = value; }
        }

        /// <summary>
        /// The setters of these four properties throw the value away, so an override must replace
        /// both accessors for the assignment to take effect.
        /// </summary>
        [ConfigureProperty("Adressen", ConfigMode = EConfigMode.Read)]
        public virtual EinspeiserAdresse[] Adressen
        {
            // Reading this getter on an instance whose class does not override it throws
            // NotImplementedException.
            get { throw new NotImplementedException(); }
            set { }
        }

        [ConfigureProperty("Logos", ConfigMode = EConfigMode.Read)]
        public virtual EinspeiserLogo[] Logos
        {
            get { throw new NotImplementedException(); }
            set { }
        }

        [ConfigureProperty("EinspeiserLogo", ConfigMode = EConfigMode.Read)]
        public virtual EinspeiserLogo EinspeiserLogo
        {
            get { throw new NotImplementedException(); }
            set { }
        }

        /// <summary>
        /// The getter ignores _einspadr and throws, so the field only takes effect through an
        /// override that reads it.
        /// </summary>
        [ConfigureProperty("EinspeiserAdresse", ConfigMode = EConfigMode.Read)]
        public virtual EinspeiserAdresse EinspeiserAdresse
        {
            get { throw new NotImplementedException(); }
            set { }
        }
        #endregion Properties
    }


    #endregion Class Einspeiser
}
