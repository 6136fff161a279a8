/*
 * Concrete repair-time criterion with a sort number and a criterion number, plus label, value,
 * abbreviation and unit strings. Each is a virtual configurable property over a plain field.
 */
using System;

namespace MILATIA.Windows.Templates.RepairTimes
{
    [Serializable()]
    [Configuration.ConfigureClass()]
    public class AwKrit : ArbeitsWerteBase 
    {
        #region Member

        /// <summary>
        /// The short fields default to 0, which is also what an unset sort or criterion number
        /// reads as.
        /// </summary>
        private short _sortnr;
        /// <summary>
        /// String fields start as "", so a new instance reads empty text rather than null until
        /// set. The label, abbreviation and unit fields are protected, so subclasses can write them
        /// directly and bypass the virtual setters.
        /// </summary>
        protected string _kritbez="";
        private string _kritwert="";
        protected string _kritabk = "";
        private short _kritnr;
        protected string _kritunit = "";
        #endregion

        #region Eigenschaften

        [Configuration.ConfigureProperty("SortNr", ConfigMode = Configuration.EConfigMode.AdditiveWithDynamicItems)]
        public virtual short SortNr
        {
            get { return _sortnr; }
            set { _sortnr = value; }
        }

        [Configuration.ConfigureProperty("KritBez", ConfigMode = Configuration.EConfigMode.AdditiveWithDynamicItems)]
        public virtual string KritBez
        {
            get { return _kritbez; }
            set { _kritbez = value; }
        }

        [Configuration.ConfigureProperty("KritWert", ConfigMode = Configuration.EConfigMode.AdditiveWithDynamicItems)]
        public virtual string KritWert
        {
            get { return _kritwert; }
            set { _kritwert = value; }
        }

        [Configuration.ConfigureProperty("KritAbk", ConfigMode = Configuration.EConfigMode.AdditiveWithDynamicItems)]
        public virtual string KritAbk
        {
            get { return _kritabk; }
            set { _kritabk = value; }
        }

        [Configuration.ConfigureProperty("KritNr", ConfigMode = Configuration.EConfigMode.AdditiveWithDynamicItems)]
        public virtual short KritNr
        {
            get { return _kritnr; }
            set { _kritnr = value; }
        }

        [Configuration.ConfigureProperty("KritUnit", ConfigMode = Configuration.EConfigMode.AdditiveWithDynamicItems)]
        public virtual string KritUnit
        {
            get { return _kritunit; }
            set { _kritunit = value; }
        }

        #endregion 

        #region Konstruktoren

        /// <summary>
        /// Adds no logic of its own; all defaults come from the field initializers above.
        /// </summary>
        public AwKrit()
        {
        }

        #endregion
    }
}
