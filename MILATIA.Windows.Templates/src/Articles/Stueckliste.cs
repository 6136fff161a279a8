/*
 * Abstract template that carries the sub-positions of one article as a
 * DataList<Stuecklistenartikel>, exposed through a single configurable virtual property.
 */
using System;
using MILATIA.Configuration;
using MILATIA.Collections;

namespace MILATIA.Windows.Templates.Articles
{
    /// <summary>
    /// Diese Klasse liefert für einen Artikel dessen Stuecklistenartikel
    /// </summary>
    [Serializable()]
    [ConfigureClass()]
    public abstract class Stueckliste : TemplateBase
    {
        #region Member

        /// <summary>
        /// Starts null; the getter returns whatever list was last assigned, so callers must handle
        /// null before iterating.
        /// </summary>
        private DataList<Stuecklistenartikel> _arrStuecklistenartikel;

        #endregion

        #region Eigenschaften

        /// <summary>
        /// Unterpositionen des Artikels
        /// </summary>
        [ConfigureProperty("Stuecklistenartikel", ConfigMode = EConfigMode.AdditiveWithDynamicItems)]
        public virtual DataList<Stuecklistenartikel> Stuecklistenartikel
        {
            get { return _arrStuecklistenartikel; }
            set { _arrStuecklistenartikel = value; }
        }

        #endregion
    }
}
