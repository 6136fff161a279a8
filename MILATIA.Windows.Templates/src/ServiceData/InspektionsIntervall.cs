/*
 * Abstract inspection interval that stores a work time, an article type and a label. It also
 * stores vehicle type, system, filter and interval numbers, plus lists of groups and interval
 * times. GetIntervallGruppen returns the groups only through an override, because the base throws
 * NotImplementedException.
 */
using System;
using MILATIA.Collections;

namespace MILATIA.Windows.Templates.ServiceData
{
    public abstract class InspektionsIntervall : TemplateBase 
    {
        #region Member

        private double _awzeit;
        private int _ktypnr;
        private int _systemnr;
        private ETypArt _typ;
        /// <summary>
        /// Protected, so subclasses can fill the group list directly. No property exposes it, which
        /// leaves GetIntervallGruppen as the only public way to reach the groups.
        /// </summary>
        protected DataList<InspektionsGruppe> _arrInspGruppen;
        private int _intervallnr;
        /// <summary>
        /// The label defaults to "", while both lists start null until assigned.
        /// </summary>
        private string _bez="";
        private int _fltnr;
        protected DataList<InspektionsIntervallZeit> _intervallzeiten;

        #endregion

        #region Eigenschaften

        /// <summary>
        /// AwZeit, KtypNr, Typ, SystemNr and FilterNr are not virtual, so only IntervallNr, Bez and
        /// IntervallZeiten can be overridden.
        /// </summary>
        public double AwZeit
        {
            get { return _awzeit; }
            set { _awzeit = value; }
        }

        public int KtypNr
        {
            get { return _ktypnr; }
            set { _ktypnr = value; }
        }

        public ETypArt Typ
        {
            get { return _typ; }
            set { _typ = value; }
        }

        public int SystemNr
        {
            get { return _systemnr; }
            set { _systemnr = value; }
        }

        public virtual int IntervallNr
        {
            get { return _intervallnr; }
            set { _intervallnr = value; }
        }

        public virtual string Bez
        {
            get { return _bez; }
            set { _bez = value; }
        }

        public int FilterNr
        {
            get { return _fltnr; }
            set { _fltnr = value; }
        }

        public virtual DataList<InspektionsIntervallZeit> IntervallZeiten
        {
            get { return _intervallzeiten; }
            set { _intervallzeiten = value; }
        }

        #endregion

        #region Methoden

        /// <summary>
        /// Liefert die Inspektionsgruppen, welche im Intervall enthalten sind
        /// </summary>
        public virtual DataList<InspektionsGruppe> GetIntervallGruppen() 
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
