namespace MILATIA.Windows.Templates
{
    /// <summary>
    /// wird für das Modulstruct verwendet
    /// </summary>
    public struct StructDalIdentifyAttribute
    {
        /// <summary>
        /// This is a struct, not derived from Attribute, so it cannot be applied in brackets. Each
        /// assignment copies all four fields.
        /// </summary>
        private EDalTyp _dalTyp;
        private EDalDataSourceTyp _dataSourceTyp;
        /// <summary>
        /// In a default instance this is null, DalAvailable is false, and both enums are at their
        /// zero value.
        /// </summary>
        private string _dalGuid;
        private bool _dalAvailable;
        /// <summary>
        /// Gibt Typ der geposteten Dals an
        /// </summary>
        public EDalTyp DalTyp
        {
            get { return _dalTyp; }
            set { _dalTyp = value; }
        }
        /// <summary>
        /// Gibt Typ der zugrunde liegenden Datenquelle an
        /// </summary>
        public EDalDataSourceTyp DataSourceTyp
        {
            get { return _dataSourceTyp; }
            set { _dataSourceTyp = value; }
        }
        /// <summary>
        /// noch unbenutzt -> Kennziffer der Dals
        /// </summary>
        public string DalGuid
        {
            get
            {
                return _dalGuid;
            }
            set
            {
                _dalGuid = value;
            }
        }
        public bool DalAvailable
        {
            get
            {
                return _dalAvailable;
            }
            set
            {
                _dalAvailable = value;
            }
        }
    }
}
