/*
 * Describes a vehicle cab by model number, design code, name and four dimensions, each a virtual
 * property tagged for ConfigureProperty in Read mode. The base getters all throw
 * NotImplementedException and the setters store nothing, so the class keeps no state of its own
 * and a derived type must override every property it uses.
 */
using System;

using MILATIA.Configuration;
using MILATIA.Windows.Templates;

namespace MILATIA.Windows.Templates.Vehicles
{
    /// <summary>
    /// Vehicle cab type data; every getter throws until it is overridden.
    /// </summary>
    [Serializable]
    [ConfigureClass()]
    public abstract class Fahrerhaus : Typenbasis
    {
        /// <summary>
        /// Protected, so instances come only from derived classes that supply the real property
        /// bodies.
        /// </summary>
        protected Fahrerhaus()
        {
        }

        #region Properties


        /// <summary>
        /// Each setter below throws the value away, so assigning has no effect unless the property
        /// is overridden.
        /// </summary>
        [ConfigureProperty("ModellNr", ConfigMode = EConfigMode.Read)]
        public virtual int ModellNr
        {
            // Because the setter stores nothing, setting ModellNr and then reading it on the base
            // class still throws.
            get
            {
                throw new NotImplementedException();
            }
            set
            {
            }
        }

        /// <summary>
        /// The return type is string, so an override may return null; the base getter gives no
        /// default.
        /// </summary>
        [ConfigureProperty("Baumuster", ConfigMode = EConfigMode.Read)]
        public virtual string Baumuster
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
            }
        }

        [ConfigureProperty("Bez", ConfigMode = EConfigMode.Read)]
        public virtual string Bez
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
            }
        }

        /// <summary>
        /// Groesse, Laenge, Breite and Hoehe are short, so values must fit between -32768 and
        /// 32767.
        /// </summary>
        [ConfigureProperty("Groesse", ConfigMode = EConfigMode.Read)]
        public virtual short Groesse
        {
            // An int assigned here needs an explicit cast, which in an unchecked context wraps, so
            // 40000 becomes -25536.
            get
            {
                throw new NotImplementedException();
            }
            set
            {
            }
        }

        [ConfigureProperty("Laenge", ConfigMode = EConfigMode.Read)]
        public virtual short Laenge
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
            }
        }

        [ConfigureProperty("Breite", ConfigMode = EConfigMode.Read)]
        public virtual short Breite
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
            }
        }

        [ConfigureProperty("Hoehe", ConfigMode = EConfigMode.Read)]
        public virtual short Hoehe
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
            }
        }

        #endregion Properties
    }
}
