/*
 * Abstract template for a belt group: a group number, a label, one RiemenBild and a DataList of
 * RiemenPosition entries, with no configuration attributes.
 */
using MILATIA.Globalization;
using MILATIA.Collections;
using MILATIA.Configuration;

namespace MILATIA.Windows.Templates.ServiceData
{
    /// <summary>
    /// Vorlagenklasse einer RiemenGruppe wie "Keilrippenriemen" oder "Zahnriemen".
    /// </summary>
    public abstract class RiemenGruppe : TemplateBase
    {
        #region Felder
        private int _grpnr;
        private string _bez;
        private DataList<RiemenPosition> _riemenpos;
        private RiemenBild _riemenbild;
        #endregion

        #region Eigenschaften
        public virtual int GrpNr
        {
            get { return _grpnr; }
            set { _grpnr = value; }
        }

        public virtual string Bez
        {
            get { return _bez; }
            set { _bez = value; }
        }

        /// <summary>
        /// RiemenBild is the one non-virtual property here; it, Bez and RiemenPositionen all start
        /// null.
        /// </summary>
        public RiemenBild RiemenBild
        {
            get { return _riemenbild; }
            set { _riemenbild = value; }
        }

        public virtual DataList<RiemenPosition> RiemenPositionen
        {
            get { return _riemenpos; }
            // The setter keeps the caller's list reference, so later changes to that list show
            // through this property.
            set { _riemenpos = value; }
        }
        #endregion
    }
}
