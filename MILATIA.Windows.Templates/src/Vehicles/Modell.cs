/*
 * Abstract serializable template for a vehicle model holding a number, a text, a manufacturer
 * number, a sort number, a build-year range both as dates and as a separate string, a priority and
 * four vehicle-kind flags. Every property is tagged ConfigureProperty with mode
 * AdditiveWithDynamicItems, and most only store and return their field. No setter validates input
 * or derives another value, so keeping the fields consistent is up to callers.
 */
using System;
using MILATIA;
using MILATIA.Configuration;
using MILATIA.Collections;
using MILATIA.Globalization;
using MILATIA.Windows.Templates.Articles;
using MILATIA.Windows.Templates.Vehicles;


namespace MILATIA.Windows.Templates.Vehicles
{
    [Serializable()]
    [ConfigureClass()]
    public abstract class Modell : TemplateBase
    {
        #region Member

        /// <summary>
        /// Protected fields let subclasses bypass the properties. Only _baujahrvonbis is private,
        /// so it can be changed only through BaujahrVonBis.
        /// </summary>
        protected string _bez= "";
        protected int _herstellerNr;
        /// <summary>
        /// Nullable but initialised to 0, so SortNr reads 0 rather than null until null is
        /// assigned.
        /// </summary>
        protected short? _sortNr = 0;
        /// <summary>
        /// Both dates start null, meaning no bound. Nothing checks that the start date lies before
        /// the end date.
        /// </summary>
        protected DateTime? _bjVon;
        protected DateTime? _bjBis;
        protected bool _isPKW;
        /// <summary>
        /// The kind flags are independent. Nothing stops several of them being true at once, or all
        /// of them being false.
        /// </summary>
        protected bool _isNKW;
        protected bool _isAchse;
        /// <summary>
        /// Any int is accepted, and the getter returns 0 until a value is set.
        /// </summary>
        protected int _prio;
        protected bool _isMotorrad;
        protected int _modellNr;
        /// <summary>
        /// Not derived from _bjVon and _bjBis. Setting BaujahrVon or BaujahrBis leaves this string
        /// unchanged, and setting the string leaves the dates unchanged.
        /// </summary>
        private string _baujahrvonbis = "";
        #endregion

        #region Eigenschaften

        
        [ConfigureProperty("ModellNr", ConfigMode = EConfigMode.AdditiveWithDynamicItems)]
        public virtual int ModellNr
        {
            get { return _modellNr; }
            set { _modellNr = value; }
        }

  
        /// <summary>
        /// Not virtual, unlike the other properties, so subclasses cannot override it.
        /// </summary>
        [ConfigureProperty("BaujahrVonBis", ConfigMode = EConfigMode.AdditiveWithDynamicItems)]
        public string BaujahrVonBis
        {
            get { return _baujahrvonbis; }
            set { _baujahrvonbis = value; }
        }

        [ConfigureProperty("Bez", ConfigMode = EConfigMode.AdditiveWithDynamicItems)]
        public virtual string Bez
        {
            get { return _bez; }
            set 
            { 
                _bez = value;
            }
        }

        [ConfigureProperty("HerstellerNr", ConfigMode = EConfigMode.AdditiveWithDynamicItems)]
        public virtual int HerstellerNr
        {
            get { return _herstellerNr; }
            set 
            { 
                _herstellerNr = value;
            }
        }

        [ConfigureProperty("SortNr", ConfigMode = EConfigMode.AdditiveWithDynamicItems)]
        public virtual short? SortNr
        {
            get { return _sortNr; }
            set 
            { 
                _sortNr = value;
            }
        }

        [ConfigureProperty("BaujahrVon", ConfigMode = EConfigMode.AdditiveWithDynamicItems)]
        public virtual DateTime? BaujahrVon
        {
            get { return _bjVon; }
            set 
            { 
                _bjVon = value;
            }
        }

        [ConfigureProperty("BaujahrBis", ConfigMode = EConfigMode.AdditiveWithDynamicItems)]
        public virtual DateTime? BaujahrBis
        {
            get { return _bjBis; }
            set 
            { 
                _bjBis = value;
            }
        }


        [ConfigureProperty("IsPKW", ConfigMode = EConfigMode.AdditiveWithDynamicItems)]
        public virtual bool IsPKW
        {
            get { return _isPKW; }
            set 
            { 
                _isPKW = value;
            }
        }


        [ConfigureProperty("IsNKW", ConfigMode = EConfigMode.AdditiveWithDynamicItems)]
        public virtual bool IsNKW
        {
            get { return _isNKW; }
            set 
            { 
                _isNKW = value;
            }
        }


        [ConfigureProperty("IsAchse", ConfigMode = EConfigMode.AdditiveWithDynamicItems)]
        public virtual bool IsAchse
        {
            get { return _isAchse; }
            set 
            { 
                _isAchse = value;
            }
        }

        [ConfigureProperty("Prio", ConfigMode = EConfigMode.AdditiveWithDynamicItems)]
        public virtual int Prio
        {
            get { return _prio; }
            set 
            { 
                _prio = value;
            }
        }

        [ConfigureProperty("IsMotorrad", ConfigMode = EConfigMode.AdditiveWithDynamicItems)]
        public virtual bool IsMotorrad
        {
            get { return _isMotorrad; }
            set { _isMotorrad = value; }
        }


        /// <summary>
        /// Gibt die  Typliste zurück.
        /// </summary>
        [ConfigureProperty("Typenliste", ConfigMode = EConfigMode.AdditiveWithDynamicItems)]
        public virtual Typenliste Typenliste
        {
            get { throw new NotImplementedException(); }
            set { }
        }

        public virtual Collections.DataList<string> GetNkwId()
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
