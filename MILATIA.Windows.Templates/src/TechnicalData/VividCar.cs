using System;

namespace MILATIA.Windows.Templates.TechnicalData
{
    /// <summary>
    /// Abstract vehicle type for technical data; unlike the other templates, it has no
    /// configuration attributes and no base class.
    /// </summary>
    public abstract class VividCar
    {
        #region Member

        /// <summary>
        /// Eltern Objekt aus der das 
        /// VividCar stammt.
        /// </summary>
        [NonSerialized()]
        protected TechnicalData _TechnicalData;
        protected string _Bez;

        /// <summary>
        /// Stored separately from BjVon and BjBis and never computed from them.
        /// </summary>
        private string _BaujahrVonBis;

        /// <summary>
        /// Not nullable, so an unset date reads as DateTime.MinValue rather than null.
        /// </summary>
        protected DateTime _BjVon;
        protected DateTime _BjBis;
        protected int? _Ccm;

        protected string _MotorCode;

        protected int _VividId;
        protected int? _Kw;
        protected int? _SortNr;
        

        #endregion

        #region Eigenschaften


        /// <summary>
        /// Bezeichnung des Fahrzeuges
        /// z.B. 'WV 2.0 Golf 55kW 75PS'
        /// </summary>
        public virtual string Bez
        {
            get { return _Bez; }
            set { _Bez = value; }
        }


        /// <summary>
        /// Bauzeitraum als String
        /// z.B. '10/95 - 02/99'
        /// </summary>
        public string BaujahrVonBis
        {
            get { return _BaujahrVonBis; }
            set { _BaujahrVonBis = value; }
        }


        /// <summary>
        /// Beginn des Bauzeitraumes
        /// </summary>
        public virtual DateTime BjVon
        {
            get { return _BjVon; }
            set { _BjVon = value; }
        }


        /// <summary>
        /// Ende des Bauzeitraumes
        /// </summary>
        public virtual DateTime BjBis
        {
            get { return _BjBis; }
            set { _BjBis = value; }
        }


        /// <summary>
        /// Hubraum in Kubikzentimenter
        /// </summary>
        public virtual int? Ccm
        {
            get { return _Ccm; }
            set { _Ccm = value; }
        }

        /// <summary>
        /// Motorcode
        /// z.B. 'AEG'
        /// </summary>
        public virtual string MotorCode
        {
            get { return _MotorCode; }
            set { _MotorCode = value; }
        }

        /// <summary>
        /// Technischer Identifier
        /// </summary>
        public virtual int VividId
        {
            get { return _VividId; }
            set { _VividId = value; }
        }
        

        /// <summary>
        /// Leistung in kw
        /// </summary>
        public virtual int? Kw
        {
            get { return _Kw; }
            set { _Kw = value; }
        }


        public virtual int? SortNr
        {
            get { return _SortNr; }
            set { _SortNr = value; }
        }

        #endregion

        #region Methoden

        /// <summary>
        /// Gibt die Fahrwerkseinstellungsdaten zum Typ.
        /// </summary>
        /// <returns></returns>
        public virtual Collections.ManagedList<AdjustData> GetAdjustData()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Gibt die Einbauzeichnungen zum Typ.
        /// </summary>
        /// <returns></returns>
        public virtual Collections.ManagedList<TechnicalDrawing> GetTechnicalDrawings()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Gibt die Managementinformation zum Typ.
        /// </summary>
        /// <returns></returns>
        public virtual Collections.ManagedList<ManagementData> GetManagementData()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Gibt die Reparaturanleitungen zum Typ.
        /// </summary>
        /// <returns></returns>
        public virtual Collections.ManagedList<RepairManual> GetRepairManuals()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Gibt die Schmierstoffdaten zum Typ.
        /// </summary>
        /// <returns></returns>
        public virtual Collections.ManagedList<LubricantData> GetLubricantData()
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
