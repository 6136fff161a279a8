/*
 * Abstract template for one inspection-position remark, holding a number and text plus two spare
 * strings. Unlike most templates here, it carries no Serializable, ConfigureClass or
 * ConfigureProperty attributes.
 */
using MILATIA.Globalization;
using MILATIA.Collections;
using MILATIA.Configuration;

namespace MILATIA.Windows.Templates.ServiceData
{
    /// <summary>
    /// Vorlage einer einzelnen formatierten Inspektionspositionsbemerkung
    /// </summary>
    public abstract class InspektionsPositionsBemerkung : TemplateBase
    {
        #region Felder
        private int _bemnr;
        private string _bez;
        /// <summary>
        /// The Dummy strings start empty while _bez starts null, so Bez can return null before it
        /// is set. Dummy1 and Dummy2 are also the only non-virtual properties.
        /// </summary>
        private string _dummy2 = "";
        private string _dummy1 = "";
        #endregion

        #region Eigenschaften

        public string Dummy2
        {
            get { return _dummy2; }
            set { _dummy2 = value; }
        }

        public string Dummy1
        {
            get { return _dummy1; }
            set { _dummy1 = value; }
        }

        /// <summary>
        /// Die TecDoc Bemerkungsnummer der Bemerkung
        /// </summary>
        public virtual int BemerkungsNr
        {
            get { return _bemnr; }
            set { _bemnr = value; }
        }

        /// <summary>
        /// Der Text der Bemerkung
        /// </summary>
        public virtual string Bez
        {
            get { return _bez; }
            set { _bez = value; }
        }
        #endregion
    }
}
