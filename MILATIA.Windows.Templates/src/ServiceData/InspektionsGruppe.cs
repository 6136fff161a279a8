/*
 * Abstract inspection group holding a group number, a label, a vehicle type number and its list of
 * inspection positions. All values pass through fields without checks.
 */
using MILATIA.Collections;

namespace MILATIA.Windows.Templates.ServiceData
{
    public abstract class InspektionsGruppe : TemplateBase 
    {

        #region Member
        
        /// <summary>
        /// Starts null until a list is assigned through InspektionsPositionen.
        /// </summary>
        private DataList<InspektionsPosition> _insppos;
        private int _grpnr;
        private string _bez;
        private int _ktypnr;
        
        /// <summary>
        /// KtypNr is not virtual, unlike the other properties here, so subclasses cannot override
        /// it.
        /// </summary>
        public int KtypNr
        {
            get { return _ktypnr; }
            set { _ktypnr = value; }
        }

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


        public virtual DataList<InspektionsPosition> InspektionsPositionen
        {
            get { return _insppos; }
            set { _insppos = value; }
        }

        #endregion

     
    }
}
