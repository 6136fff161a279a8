/*
 * Abstract template, built on ArbeitsWerteBase, for one ArbeitsWert entry. It holds identifiers,
 * the value itself as a double, price and hourly rate as decimals, display and sort data, a type
 * kind and an untyped Fzg reference. Each sits behind a property tagged for template-mode
 * configuration. The setters store values unchanged, and no property derives its value from
 * another.
 */
using System;

using MILATIA;
using MILATIA.Globalization;
using MILATIA.Configuration;

namespace MILATIA.Windows.Templates.RepairTimes
{
    /// <summary>
    /// Vorlagenklasse eines Arbeitswertes 
    /// </summary>
    [Serializable]
    [ConfigureClass()]
    public abstract class ArbeitsWert : ArbeitsWerteBase
    {
        #region Eigenschaften
        /// <summary>
        /// VknIdNr is nullable and starts null, so a missing identifier can be told apart from 0.
        /// </summary>
        private decimal? _vknidnr;
        private bool _outCounted;
        /// <summary>
        /// Computed is the only flag that starts true; OutCounted, Calculate and Anzeige start
        /// false.
        /// </summary>
        private bool _computed = true;
        private bool _calculate;
        /// <summary>
        /// AwKrit and AwTyp start as empty strings, but AwArt, AwNr and Bez start null, so callers
        /// reading those three must allow for null.
        /// </summary>
        private string _awkrit = "";
        private string _awart;
        private string _awtyp = "";
        private string _awnr;
        /// <summary>
        /// AwWert is a double while Preis and StdSatz are decimal, so any arithmetic combining them
        /// needs an explicit conversion in C#.
        /// </summary>
        private double _awwert;
        private string _bez;
        private short _sortnr;
        private ETypArt _typArt;
        private bool _anzeige;
        /// <summary>
        /// Fzg is typed object, so any value is accepted, and users must cast it back to whatever
        /// type they stored.
        /// </summary>
        private object _fzg;
        private decimal _stdsatz;
        private decimal _preis;


        [ConfigureProperty("VknIdNr", ConfigMode = EConfigMode.Template)]
        public virtual decimal? VknIdNr
        {
            set { _vknidnr = value; }
            get { return _vknidnr; }
        }
        /// <summary>
        /// OutCounted, Computed, Calculate, AwKrit, AwTyp, Preis, StdSatz and Fzg are not virtual,
        /// so derived templates cannot override them, unlike the remaining properties.
        /// </summary>
        [ConfigureProperty("OutCounted", ConfigMode = EConfigMode.Template)]
        public bool OutCounted
        {
            set { _outCounted = value; }
            get { return _outCounted; }
        }
        [ConfigureProperty("Computed", ConfigMode = EConfigMode.Template)]
        public bool Computed
        {
            set { _computed = value; }
            get { return _computed; }
        }
        [ConfigureProperty("Calculate", ConfigMode = EConfigMode.Template)]
        public bool Calculate
        {
            set { _calculate = value; }
            get { return _calculate; }
        }
        [ConfigureProperty("AwKrit", ConfigMode = EConfigMode.Template)]
        public string AwKrit
        {
            set { _awkrit = value; }
            get { return _awkrit; }
        }
        [ConfigureProperty("AwTyp", ConfigMode = EConfigMode.Template)]
        public string AwTyp
        {
            set { _awtyp = value; }
            get { return _awtyp; }
        }
        [ConfigureProperty("Preis", ConfigMode = EConfigMode.Template)]
        public decimal Preis
        {
            set { _preis = value; }
            get { return _preis; }
        }
        [ConfigureProperty("StdSatz", ConfigMode = EConfigMode.Template)]
        public decimal StdSatz
        {
            set { _stdsatz = value; }
            get { return _stdsatz; }
        }
        [ConfigureProperty("Fzg", ConfigMode = EConfigMode.Template)]
        public object Fzg
        {
            set { _fzg = value; }
            get { return _fzg; }
        }
        [ConfigureProperty("Anzeige", ConfigMode = EConfigMode.Template)]
        public virtual bool Anzeige
        {
            set { _anzeige = value; }
            get { return _anzeige; }
        }
        [ConfigureProperty("AwNr", ConfigMode = EConfigMode.Template)]
        public virtual string AwNr
        {
            set { _awnr = value; }
            get { return _awnr; }
        }
        [ConfigureProperty("Bez", ConfigMode = EConfigMode.Template)]
        public virtual string Bez
        {
            set { _bez = value; }
            get { return _bez; }
        }
        [ConfigureProperty("AwWert", ConfigMode = EConfigMode.Template)]
        public virtual double AwWert
        {
            set { _awwert = value; }
            get { return _awwert; }
        }
        /// <summary>
        /// SortNr is a short, so sort keys are limited to -32768 through 32767.
        /// </summary>
        [ConfigureProperty("SortNr", ConfigMode = EConfigMode.Template)]
        public virtual short SortNr
        {
            set { _sortnr = value; }
            get { return _sortnr; }
        }
        /// <summary>
        /// The configuration key here is "AwArt", whereas the AwArt template registers its property
        /// under "AWArt".
        /// </summary>
        [ConfigureProperty("AwArt", ConfigMode = EConfigMode.Template)]
        public virtual string AwArt
        {
            set { _awart = value; }
            get { return _awart; }
        }
        [ConfigureProperty("TypArt", ConfigMode = EConfigMode.Template)]
        public virtual ETypArt TypArt
        {
            set { _typArt = value; }
            get { return _typArt; }
        }
        #endregion
    }
}
