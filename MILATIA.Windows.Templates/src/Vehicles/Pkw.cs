namespace MILATIA.Windows.Templates.Vehicles
{
    using System;
    using System.Xml.Serialization;

    using MILATIA;
    using MILATIA.Configuration;
    using MILATIA.Collections;
    using MILATIA.Globalization;
    using System.Drawing;
    using MILATIA.Windows.Templates.Articles;
    using MILATIA.Windows.Templates.Vehicles;


    /// <summary>
    /// Beschreibt einen PKW
    /// </summary>
    [Serializable()]
    [ConfigureClass]
    public abstract class Pkw : FzgTypenbasis
    {
        /// <summary>
        /// Hubraum in Cem
        /// </summary>
        protected Nullable<Int32> _ccmLiter = null;
        /// <summary>
        /// KW
        /// </summary>
        protected Nullable<Int16> _kw = null;
        /// <summary>
        /// PS
        /// </summary>
        protected Nullable<Int16> _ps = null;
        /// <summary>
        /// Anzahl der Zylinder
        /// </summary>
        protected Nullable<byte> _zylinder = null;
        /// <summary>
        /// Motor-Code-Liste
        /// </summary>
        protected string _mcodelist = "";
        /// <summary>
        /// Motoren zum Typ
        /// </summary>
        protected DataList<PkwMotor> _motoren;
        /// <summary>
        /// Details zum Typ
        /// </summary>
        protected DataList<PkwDetail> _detail;
        /// <summary>
        /// The build years are held as one preformatted text, not as two dates, so nothing here
        /// checks the range.
        /// </summary>
        private string _baujahrvonbis = "";

        #region Images
        /// <summary>
        /// The AW and inspection symbols are display bitmaps that start as null, and this class
        /// never disposes them.
        /// </summary>
        private Bitmap _AW = null;
        private Bitmap _Insp = null;
        #endregion


        /// <summary>
        /// AW-Symbol
        /// </summary>
        [ConfigureProperty("AW", ConfigMode = EConfigMode.Out)]
        public Bitmap AW
        {
            get { return _AW; }
            set { _AW = value; }
        }

        /// <summary>
        /// Inspektionsliste
        /// </summary>
        [ConfigureProperty("Insp", ConfigMode = EConfigMode.Out)]
        public Bitmap Insp
        {
            get { return _Insp; }
            set { _Insp = value; }
        }


        /// <summary>
        /// Von Bis Baujahr
        /// </summary>
        [ConfigureProperty("BaujahrVonBis", ConfigMode = EConfigMode.Out)]
        public string BaujahrVonBis
        {
            get { return _baujahrvonbis; }
            set { _baujahrvonbis = value; }
        }

        /// <summary>
        /// Pkw-Details (Karosserie und Bauart)
        /// </summary>
        [ConfigureProperty("PkwDetail", ConfigMode = EConfigMode.Out)]
        public DataList<PkwDetail> PkwDetail
        {
            get { return _detail; }
            set { _detail = value; }
        }

        
        /// <summary>
        /// Liste der Motorcodes
        /// </summary>
        [ConfigureProperty("MotorCodes", ConfigMode = EConfigMode.Out)]
        public virtual string MotorCodes
        {
            get { return this._mcodelist; }
            set { this._mcodelist = value; }
        }

        /// <summary>
        /// KW
        /// </summary>
        [ConfigureProperty("KW", ConfigMode = EConfigMode.Out)]
        public virtual Nullable<Int16> KW
        {
            // KW and PS are Int16, so values above 32767 cannot be stored. Null means the power is
            // unknown and must not be read as zero.
            get { return this._kw; }
            set { this._kw = value; }
        }

        /// <summary>
        /// PS
        /// </summary>
        [ConfigureProperty("PS", ConfigMode = EConfigMode.Out)]
        public virtual Nullable<Int16> PS
        {
            get { return this._ps; }
            set { this._ps = value; }
        }


        /// <summary>
        /// Unlike the technical capacity in the base class, this value starts as null, so a missing
        /// capacity stays distinct from zero.
        /// </summary>
        [ConfigureProperty("CcmLiter", ConfigMode = EConfigMode.Out)]
        public virtual Nullable<Int32> CcmLiter
        {
            get { return this._ccmLiter; }
            set { this._ccmLiter = value; }
        }

        /// <summary>
        /// Anzahl der Zylinder
        /// </summary>
        [ConfigureProperty("Zylinder", ConfigMode = EConfigMode.Out)]
        public virtual Nullable<byte> Zylinder
        {
            // The cylinder count is a nullable byte, allowing 0 to 255, with null meaning unknown.
            get { return this._zylinder; }
            set { this._zylinder = value; }
        }


        /// <summary>
        /// Gibt die Details zurück
        /// </summary>
        /// <returns>DataList<PkwDetail></returns>
        public virtual DataList<PkwDetail> GetDetails(ECountryRefTyp ereftyp)
        {

            return _detail;

        }

        /// <summary>
        /// PKW-Motoren zum PKW Typ 
        /// </summary>
        public virtual DataList<PkwMotor> Motoren
        {
            // Motoren has no ConfigureProperty, so screens cannot show or hide it through the
            // configuration system. It is null until assigned.
            get { return _motoren; }
            set { _motoren = value; }
        }



    }//Ende class
}
