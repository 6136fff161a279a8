using MILATIA.Globalization;
using MILATIA.Collections;
using MILATIA.Configuration;

namespace MILATIA.Windows.Templates.TechnicalData
{
    /// <summary>
    /// Vorlage einer Schmierstoffangabe. Da diese noch nicht in den Frameworkklassen umgesetzt worden ist,
    /// kann diese Vorlage zur Zeit noch nicht ueber Reflections erzeugt werden. 
    /// </summary>
    public abstract class LubricantDetail
    {
        #region Felder
        /// <summary>
        /// Protected fields allow subclasses to set values without calling the virtual setters.
        /// </summary>
        protected string _Bez;
        protected int _SortNr;
        protected string _Quality;
        protected string _Viscosity;
        /// <summary>
        /// Temperature is held as text, so no unit or numeric range is enforced here.
        /// </summary>
        protected string _Temperature;
        #endregion

        #region Eigenschaften

        /// <summary>
        /// Unlike most templates this class does not derive from TemplateBase and has no
        /// configuration attributes, so property names are not tied to a config mapping.
        /// </summary>
        public virtual string Bez
        {
            get { return _Bez; }
            set { _Bez = value; }
        }

        /// <summary>
        /// No ordering is applied here; SortNr is only stored for callers that sort.
        /// </summary>
        public virtual int SortNr
        {
            get { return _SortNr; }
            set { _SortNr = value; }
        }

        public virtual string Quality
        {
            get { return _Quality; }
            set { _Quality = value; }
        }

        public virtual string Viscosity
        {
            get { return _Viscosity; }
            set { _Viscosity = value; }
        }

        public virtual string Temperature
        {
            get { return _Temperature; }
            set { _Temperature = value; }
        }
        #endregion
    }
}
