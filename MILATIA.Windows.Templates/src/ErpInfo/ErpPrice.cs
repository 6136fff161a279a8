/*
 * Abstract price entry for ERP data: a sales price, a purchase price, a discount, a currency and a
 * minimum quantity. Each is a plain field behind a virtual property. The numbers start at 0 and
 * the currency starts null.
 */
namespace MILATIA.Windows.Templates.ErpInfo
{
	#region Class ErpPrice

	public abstract class ErpPrice {
        #region Members

        private double _vkpreis = 0;
        private double _ekpreis = 0;
        private double _rabatt = 0;
        private string _waehrung;
        /// <summary>
        /// All values are stored as given, with no range checks, so a negative discount or quantity
        /// is passed through unchanged.
        /// </summary>
        private double _mengeab = 0;

        #endregion Members


        #region Constructor

        protected ErpPrice()
        {
        }
        #endregion Constructor


        #region Properties

        public virtual double VkPreis
        {
            get { return _vkpreis; }
            set { _vkpreis = value; }
        }

        public virtual double EkPreis
        {
            get { return _ekpreis; }
            set { _ekpreis = value; }
        }

        public virtual double Rabatt
        {
            get { return _rabatt; }
            set { _rabatt = value; }
        }

        public virtual string Waehrung
        {
            get { return _waehrung; }
            set { _waehrung = value; }
        }

        public virtual double MengeAb
        {
            get { return _mengeab; }
            set { _mengeab = value; }
        }
        #endregion Properties

    }


	#endregion Class ErpPrice
}
