using System;

namespace MILATIA.Windows.Templates
{
    /// <summary>
    /// wird bei event OnInitNoydDal verwendet
    /// </summary>
    public struct DalEventArgs
    {
        /// <summary>
        /// As a struct it is copied on every pass or assignment, so setting a property on a copy
        /// leaves the original unchanged.
        /// </summary>
        private EDalTyp _dalTyp;
        private EDalDataSourceTyp _dataSourceTyp;
        /// <summary>
        /// In a default instance DalGuid is null, not "", DalAvailable is false, and both enums are
        /// at their zero value.
        /// </summary>
        private string _dalGuid;
        private bool _dalAvailable;

        /// <summary>
        /// Gibt die Typen des Dals an. Auch bei null.AlterDal -> GET!!!
        /// </summary>
        public EDalTyp DalTyp
        {
            get
            {
                return _dalTyp;
            }
            set
            {
                _dalTyp = value;
            }
        }
        /// <summary>
        /// Gibt den Datenquelletyp zurück 
        /// </summary>
        public EDalDataSourceTyp DataSourceTyp
        {
            get
            {
                return _dataSourceTyp;
            }
            set
            {
                _dataSourceTyp = value;
            }
        }
        /// <summary>
        /// Gibt Guid zurück -> bisher kein Nutzen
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
