/*
 * Attribute that marks a class with a data-access type and a data-source type, plus an optional
 * label and version string. Each of the three constructors fills as many fields as it is given.
 * AttributeUsage allows the attribute once per class and does not pass it on to subclasses.
 */
using System;

namespace MILATIA.Windows.Templates
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class DalIdentifyAttribute : Attribute
    {

        #region Member

        private EDalTyp _typ;
        private EDalDataSourceTyp _dataSourceTyp;
        /// <summary>
        /// The empty-string defaults mean the two shorter constructors leave the label and version
        /// as "" rather than null.
        /// </summary>
        private string _bez="";
        private string _version="";

        #endregion

        #region Eigenschaften

        /// <summary>
        /// All four properties are protected, so only a type deriving from this attribute can read
        /// or change them.
        /// </summary>
        protected string Version
        {
            get { return _version; }
            set { _version = value; }
        }

        protected string Bez
        {
            get { return _bez; }
            set { _bez = value; }
        }

        protected EDalDataSourceTyp DataSourceTyp
        {
            get { return _dataSourceTyp; }
            set { _dataSourceTyp = value; }
        }

        protected EDalTyp Typ
        {
            get { return _typ; }
            set { _typ = value; }
        }

        #endregion

        #region Konstruktoren

        public DalIdentifyAttribute(EDalTyp typ, EDalDataSourceTyp dataSourceTyp)
        {
            _typ = typ;
            _dataSourceTyp = dataSourceTyp;
        }

        public DalIdentifyAttribute(EDalTyp typ, EDalDataSourceTyp dataSourceTyp, string bez)
        {
            _typ = typ;
            _dataSourceTyp = dataSourceTyp;
            _bez = bez;
        }

        public DalIdentifyAttribute(EDalTyp typ, EDalDataSourceTyp dataSourceTyp, string bez, string version)
        {
            _typ = typ;
            _dataSourceTyp = dataSourceTyp;
            _version = version;
            _bez = bez;
        }

        #endregion
    }
}
