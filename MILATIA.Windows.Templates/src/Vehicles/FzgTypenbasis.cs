/*
 * Abstract base for a vehicle type entry, adding description, full description, model number and
 * linked Modell, engine type, sort number and technical displacement to Typenbasis. Every property
 * is a plain get/set over a field, and most fields are protected, so derived classes can read or
 * set them directly without going through the properties.
 */
namespace MILATIA.Windows.Templates.Vehicles
{
    using System;
    using System.Xml.Serialization;
    
    using MILATIA;
    using MILATIA.Configuration;
    using MILATIA.Collections;

    [Serializable()]
    [ConfigureClass]
    public abstract class FzgTypenbasis : Typenbasis
    {

        #region Member-Felder
        protected string _bez = "";
        protected int _modellNr;
        /// <summary>
        /// Stored as short, so sort numbers above 32767 cannot be held.
        /// </summary>
        protected short _sortNr;
        /// <summary>
        /// Starts as 0 with HasValue true, unlike most nullable fields in this code, so a type
        /// never given a displacement reads 0 rather than null; only assigning null makes it empty.
        /// </summary>
        protected Nullable<Int32> _ccmTech = new Nullable<Int32>(0);
        protected string _motorArt = "";
        protected string _fullbez = "";
        /// <summary>
        /// Private, unlike the other fields here, so derived classes can change it only through the
        /// Modell property. The number in _modellNr and this object are set independently.
        /// </summary>
        private Modell _modell;
        #endregion

        [ConfigureProperty("FullBez", ConfigMode = EConfigMode.Out)]
        public virtual string FullBez
        {
            get { return _fullbez; }
            set { _fullbez = value; }
        }

        /// <summary>
        /// Modell
        /// </summary>
        [ConfigureProperty("Modell", ConfigMode = EConfigMode.Out)]
        public Modell Modell
        {
            get { return _modell; }
            set { _modell = value; }
        }



        /// <summary>
        /// Typbezeichnung
        /// </summary>
        [ConfigureProperty("Bez", ConfigMode = EConfigMode.Out)]
        public virtual string Bez
        {
            get { return _bez; }
            set { _bez = value; }
        }

        /// <summary>
        /// Modellnummer
        /// </summary>
        [ConfigureProperty("ModellNr", ConfigMode = EConfigMode.Out)]
        public virtual int ModellNr
        {
            get { return this._modellNr; }
            set { this._modellNr = value; }
        }



        /// <summary>
        /// Motorart
        /// </summary>
        [ConfigureProperty("Motorart", ConfigMode = EConfigMode.Out)]
        public virtual string Motorart
        {
            get { return this._motorArt; }
            set { this._motorArt = value; }
        }


        /// <summary>
        ///  Sortiernummer
        /// </summary>
        [ConfigureProperty("SortNr", ConfigMode = EConfigMode.Out)]
        public virtual short SortNr
        {
            get { return this._sortNr; }
            set { this._sortNr = value; }
        }




        /// <summary>
        /// Hubraum (technisch)
        /// </summary>
        [ConfigureProperty("CcmTech", ConfigMode = EConfigMode.Out)]
        public virtual Nullable<Int32> CcmTech
        {
            get { return this._ccmTech; }
            set { this._ccmTech = value; }
        }

    }// ENDE class
}//ENDE namespace
