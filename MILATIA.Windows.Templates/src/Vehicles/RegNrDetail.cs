/*
 * Abstract template for one registration-number detail: an optional criterion number with a label
 * and a value string.
 */
using System;
using MILATIA.Configuration;

namespace MILATIA.Windows.Templates.Vehicles
{
    [Serializable()]
    [ConfigureClass()]
    public abstract class RegNrDetail : TemplateBase
    {
        #region Member

        /// <summary>
        /// Nullable, so a detail without a criterion number reads null rather than 0.
        /// </summary>
        private int? _kritnr = null;
        /// <summary>
        /// The label and value start as "", so reading them on a fresh instance gives empty text
        /// instead of null; the setters still accept null.
        /// </summary>
        private string _bez = "";
        private string _value = "";

        #endregion

        #region Eigenschaften

        [ConfigureProperty("KritNr", ConfigMode = EConfigMode.AdditiveWithDynamicItems)]
        public virtual int? KritNr
        {
            get { return _kritnr; }
            set { _kritnr = value; }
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

        [ConfigureProperty("Value", ConfigMode = EConfigMode.AdditiveWithDynamicItems)]
        public virtual string Value
        {
            get { return _value; }
            set { _value = value; }
        }
        #endregion
    }
}
