/*
 * Abstract car-engine template pairing a Motor with an optional production range given by two
 * nullable dates.
 */
using System;
using MILATIA.Configuration;


namespace MILATIA.Windows.Templates.Vehicles
{
    /// <summary>
    /// PKW
    /// </summary>
    [Serializable()]
    [ConfigureClass()]
    public abstract class PkwMotor : TemplateBase
    {
        #region Member

        /// <summary>
        /// Both bounds start null, so either side may be absent. Nothing here checks that
        /// BaujahrVon precedes BaujahrBis.
        /// </summary>
        private DateTime? _bjvon = null;
        private DateTime? _bjbis = null;
        /// <summary>
        /// Starts null; the setter stores the reference as given, with no check.
        /// </summary>
        private Motor _motor;

        #endregion

        #region Eigenschaften

        [ConfigureProperty("Motor", ConfigMode = EConfigMode.AdditiveWithDynamicItems)]
        public virtual Motor Motor
        {
            get { return _motor; }
            set { _motor = value; }
        }

        [ConfigureProperty("BaujahrVon", ConfigMode = EConfigMode.AdditiveWithDynamicItems)]
        public virtual DateTime? BaujahrVon
        {
            get { return _bjvon; }
            set { _bjvon = value; }
        }

        [ConfigureProperty("BaujahrBis", ConfigMode = EConfigMode.AdditiveWithDynamicItems)]
        public virtual DateTime? BaujahrBis
        {
            get { return _bjbis; }
            set { _bjbis = value; }
        }

        #endregion
    }
}
