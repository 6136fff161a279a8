/*
 * Abstract holder for ERP data on one article: the article number, a memo, a price list, an
 * availability status, an available quantity and Einheit. Each is a plain field behind a virtual
 * property, with no attributes or logic. A subclass supplies the values.
 */
namespace MILATIA.Windows.Templates.ErpInfo {
	#region Class ErpInfo

	public abstract class ErpInfo 
	{
        #region Members

        private string _artnr;
        private string _memo;
        /// <summary>
        /// Null until set, so callers must handle a missing price array as well as an empty one.
        /// </summary>
        private ErpPrice[] _preise = null;
        private EErpAvailabilityStatus _availability;
        /// <summary>
        /// Both numbers default to 0, so an unset value cannot be told apart from a real zero.
        /// </summary>
        private double _mengeverfuegbar = 0;
        private double _einheit = 0;
        #endregion Members

        #region Constructor

		protected ErpInfo() {
		}
		#endregion Constructor

        #region Properties

        public virtual string ArtNr
        {
            get { return _artnr; }
            set { _artnr = value; }
        }

        public virtual string Memo
        {
            get { return _memo; }
            set { _memo = value; }
        }

        public virtual ErpPrice[] Preise
        {
            get { return _preise; }
            set { _preise = value; }
        }

        public virtual EErpAvailabilityStatus Availability
        {
            get { return _availability; }
            set { _availability = value; }
        }

        public virtual double MengeVerfuegbar
        {
            get { return _mengeverfuegbar; }
            set { _mengeverfuegbar = value; }
        }

        public virtual double Einheit
        {
            get { return _einheit; }
            set { _einheit = value; }
        }
        #endregion Properties

    }
	#endregion Class ErpInfo
}
