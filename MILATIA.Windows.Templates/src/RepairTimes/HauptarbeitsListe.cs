/*
 * Concrete repair-time template that stores a vehicle type number and an article type. It offers
 * GetHaListeSyn to fetch main jobs as a DataList<Hauptarbeit>.
 */
using System;
using MILATIA.Collections;


namespace MILATIA.Windows.Templates.RepairTimes
{
    [Serializable()]
    [Configuration.ConfigureClass()]
    public class HauptarbeitsListe : ArbeitsWerteBase
    {

        #region Member
        /// <summary>
        /// This is a plain int, so an unset type number reads as 0, unlike the nullable type number
        /// used in Quickstart.
        /// </summary>
        private int _tecdocTypNr;
        private ETypArt _typArt;

        #endregion

        #region Eigenschaften


        [Configuration.ConfigureProperty("TecdocTypNr", ConfigMode = Configuration.EConfigMode.AdditiveWithDynamicItems)]
        public virtual int TecdocTypNr
        {
            get { return _tecdocTypNr; }
            set { _tecdocTypNr = value; }
        }


        [Configuration.ConfigureProperty("TypArt", ConfigMode = Configuration.EConfigMode.AdditiveWithDynamicItems)]
        public virtual ETypArt TypArt
        {
            get { return _typArt; }
            set { _typArt = value; }
        }

        #endregion

        #region Methoden

        /// <summary>
        /// Takes the type, type number and synonym as arguments rather than reading the stored
        /// properties. The base version throws NotImplementedException.
        /// </summary>
        public virtual DataList<Hauptarbeit> GetHaListeSyn(ETypArt typ, int ktypnr, string syn)
        {
            throw new NotImplementedException();
        }

        #endregion

        #region Konstruktoren

        public HauptarbeitsListe()
        {
            
        }

        #endregion
    }
}
