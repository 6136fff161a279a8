/*
 * Abstract combined-work entry deriving from ArbeitsWert. It adds a nullable flag, a direction and
 * a calculation flag, each exposed as a configurable property.
 */
using System;

namespace MILATIA.Windows.Templates.RepairTimes
{
    [Serializable()]
    [Configuration.ConfigureClass()]
    public abstract class Verbundarbeit: ArbeitsWert
    {

        #region Member

        /// <summary>
        /// Null means the flag was never set; true and false are separate states, so callers must
        /// not treat null as false.
        /// </summary>
        private bool? _wk = null;
        private EDirection _direction;
        private bool _berechnung;

        #endregion

        #region Eigenschaften


        /// <summary>
        /// Liefert die Dieser zugeordneten Wartungskorrektur
        /// </summary>
        [Configuration.ConfigureProperty("Wk", ConfigMode = Configuration.EConfigMode.AdditiveWithDynamicItems)]
        public bool? Wk
        {
            // Unlike Direction and Berechnung, Wk is not virtual, so subclasses cannot override
            // it.
            get { return _wk; }
            set
            {
                _wk = value;
            }
        }


        [Configuration.ConfigureProperty("Direction", ConfigMode = Configuration.EConfigMode.AdditiveWithDynamicItems)]
        public virtual EDirection Direction
        {
            get { return _direction; }
            set
            {
                _direction = value;
            }
        }


        [Configuration.ConfigureProperty("Berechnung", ConfigMode = Configuration.EConfigMode.AdditiveWithDynamicItems)]
        public virtual bool Berechnung
        {
            get { return _berechnung; }
            set
            {
                _berechnung = value;
            }
        }

        #endregion
    }
}
