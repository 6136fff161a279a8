using System;

namespace MILATIA.Windows.Templates
{
    /// <summary>
    /// Attribute für Moduldals
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false, Inherited = false)]
    public class AssemblyDalAttribute : Attribute
    {
		/// <summary>
		/// Defaults to "", never null, when a DAL assembly does not set InitClass.
		/// </summary>
		private string _initClass = "";
        /// <summary>
        /// DataTyp and Typ stay at the enums' zero values when not set. Only one attribute is
        /// allowed per assembly.
        /// </summary>
        private EDalDataSourceTyp _dataTyp;
		private EDalTyp _typ;
		/// <summary>
		/// Gibt den zugrunde liegenden Datenquellentyp an
		/// </summary>
        public EDalDataSourceTyp DataTyp
        {
            get { return _dataTyp; }
            set { _dataTyp = value; }
        }
		/// <summary>
		/// Gibt den Daltyp an
		/// </summary>
		public EDalTyp Typ
		{
			get { return _typ; }
			set { _typ = value; }
		}
        /// <summary>
        /// Gibt die Klasse an, die den Dal initialisiert
        /// </summary>
        public string InitClass
        {
            get { return _initClass; }
            set { _initClass = value; }
        }
    }

}
