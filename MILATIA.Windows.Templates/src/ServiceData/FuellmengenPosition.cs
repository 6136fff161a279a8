/*
 * Abstract holder for one numbered line of a fill-quantity table, with a description, a value kept
 * as text, and linked remark and unit objects plus their display names. No member computes or
 * checks anything; each property returns what was last assigned.
 */
namespace MILATIA.Windows.Templates.ServiceData
{
    using MILATIA;

    public abstract class FuellmengenPosition : TemplateBase
    {
        #region Member
        private int _posnr;
        /// <summary>
        /// Unlike the two display-name fields, _bez and _value have no initializer, so Bez and
        /// Value return null until assigned.
        /// </summary>
        private string _bez;
        /// <summary>
        /// Kept as text, so amounts and units are not parsed or validated here.
        /// </summary>
        private string _value;
        private FuellmengenBemerkung _fuellposbem;
        private FuellmengenEinheit _fuellposeinheit;
        /// <summary>
        /// Kept separately from the remark and unit objects; assigning
        /// FuellmengenPositionsBemerkung does not fill in these display names.
        /// </summary>
        private string _fuellmengenpositionsbemerkungbez = "";
        private string _fuellmengenpositionseinheitbez = "";
        #endregion

        /// <summary>
        /// Einheitbezeichnung
        /// </summary>
        public string FuellmengenPositionsEinheitBez
        {
            get { return _fuellmengenpositionseinheitbez; }
            set { _fuellmengenpositionseinheitbez = value; }
        }
        /// <summary>
        /// Bemerkungsbezeichnung
        /// </summary>
        public string FuellmengenPositionsBemerkungBez
        {
            get { return _fuellmengenpositionsbemerkungbez; }
            set { _fuellmengenpositionsbemerkungbez = value; }
        }
        /// <summary>
        /// Positionsnummer
        /// </summary>
        public virtual int PosNr
        {
            get { return _posnr; }
            set { _posnr = value; }
        }
        /// <summary>
        /// Bezeichnung
        /// </summary>
        public virtual string Bez
        {
            get { return _bez; }
            set { _bez = value; }
        }
        /// <summary>
        /// Wert
        /// </summary>
        public virtual string Value
        {
            get { return _value; }
            set { _value = value; }
        }
        /// <summary>
        /// Füllmengenpositionsbemerkung
        /// </summary>
        public virtual FuellmengenBemerkung FuellmengenPositionsBemerkung
        {
            get { return _fuellposbem; }
            set { _fuellposbem = value; }
        }
        /// <summary>
        /// Füllmegenpositionseinheit
        /// </summary>
        public virtual FuellmengenEinheit FuellmengenPositionsEinheit
        {
            get { return _fuellposeinheit; }
            set { _fuellposeinheit = value; }
        }
    }//class
}//namespace
