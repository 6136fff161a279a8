/*
 * Abstract exclusion filter listing ids to leave out by manufacturer, model series, type number,
 * search-tree node, generic article number and supplier. Each list property is virtual and
 * configurable, but the base getter throws NotImplementedException and the setter drops the value,
 * so a subclass supplies the storage. Unlike most templates here, it derives from no base class.
 */
using System;
using System.Collections.Generic;
using MILATIA.Configuration;

namespace MILATIA.Windows.Templates.Vehicles
{
    [Serializable()]
    [ConfigureClass()]
    public abstract class ExcludeFilter
    {
        #region Eigenschaften

        /// <summary>
        /// Hersteller
        /// </summary>
        [ConfigureProperty("Hersteller", ConfigMode = EConfigMode.AdditiveWithDynamicItems)]
        public virtual List<int> Hersteller
        {
            get { throw new NotImplementedException(); }
            // Because this setter discards the value, assigning a list to an instance that does
            // not override it has no effect and raises no error.
            set { }
        }

        /// <summary>
        /// Modellreihen
        /// </summary>
        [ConfigureProperty("Modellreihen", ConfigMode = EConfigMode.AdditiveWithDynamicItems)]
        public virtual List<int> Modellreihen
        {
            get { throw new NotImplementedException(); }
            set { }
        }

        /// <summary>
        /// TecDoc Typen
        /// </summary>
        [ConfigureProperty("TecDocTypNr", ConfigMode = EConfigMode.AdditiveWithDynamicItems)]
        public virtual List<int> TecDocTypNr
        {
            get { throw new NotImplementedException(); }
            set { }
        }

        /// <summary>
        /// Suchbaumknoten
        /// </summary>
        [ConfigureProperty("Suchbaumknoten", ConfigMode = EConfigMode.AdditiveWithDynamicItems)]
        public virtual List<int> Suchbaumknoten
        {
            get { throw new NotImplementedException(); }
            set { }
        }

        /// <summary>
        /// Generische Artikelnummern
        /// </summary>
        [ConfigureProperty("GenArts", ConfigMode = EConfigMode.AdditiveWithDynamicItems)]
        public virtual List<int> GenArts
        {
            get { throw new NotImplementedException(); }
            set { }
        }

        /// <summary>
        /// Einspeiser
        /// </summary>
        [ConfigureProperty("Einspeiser", ConfigMode = EConfigMode.AdditiveWithDynamicItems)]
        public virtual List<short> Einspeiser
        {
            // Einspeiser uses List<short> while the other five lists use List<int>, so supplier
            // ids must fit in -32768 to 32767.
            get { throw new NotImplementedException(); }
            set { }
        }

        #endregion
    }
}
