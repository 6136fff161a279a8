/*
 * Holds one quick-start entry: three bitmaps, a label, ids for the entry and its search tree, a
 * sort number, an article type, an optional type number and a data flag. Each is a virtual
 * property tagged with ConfigureProperty in AdditiveWithDynamicItems mode. Values pass straight
 * through their backing fields with no checks, so whatever is set is returned unchanged.
 * AktiveBild and GetChildNodes are the only members that compute rather than store.
 */
using System;
using System.Drawing;
using MILATIA.Configuration;

namespace MILATIA.Windows.Templates.Articles
{
    /// <summary>
    /// (Funktionaler) Artikelbaugruppe (ArtBgr)
    /// </summary>
    [Serializable()]
    [ConfigureClass()]
    public abstract class Quickstart : TemplateBase
    {

        #region Member

        /// <summary>
        /// Bitmap fields hold references only; this class never creates or disposes them, so
        /// ownership stays with whoever assigns them.
        /// </summary>
        private Bitmap  _bildUniversalartikel;
        private Bitmap _bildKeineDaten;
        private Bitmap _bildDaten;
        private string _bez;
        private short _quickstartID;
        private short _suchbaumID;
        private short _sortNr;
        private ETypArt _typArt;
        /// <summary>
        /// Null until set, meaning no type number is assigned; int? lets callers tell that case
        /// apart from a real 0.
        /// </summary>
        private int? _tecdocTypNr=null;
        /// <summary>
        /// Defaults to false; nothing in this class derives it from the other fields or bitmaps, so
        /// it reflects only the value last assigned.
        /// </summary>
        private bool _hasdata;

        #endregion

        #region Eigenschaften

        /// <summary>
        /// Bild des Universe-Artikels
        /// </summary>
        [ConfigureProperty("BildUniversalartikel", ConfigMode = EConfigMode.AdditiveWithDynamicItems)]
        public virtual Bitmap BildUniversalartikel
        {
            get { return _bildUniversalartikel; }
            set { _bildUniversalartikel = value; }
        }

        /// <summary>
        /// Bild für keine Daten im Baugruppbaum
        /// </summary>
        [ConfigureProperty("BildKeineDaten", ConfigMode = EConfigMode.AdditiveWithDynamicItems)]
        public virtual Bitmap BildKeineDaten
        {
            get { return _bildKeineDaten; }
            set { _bildKeineDaten = value; }
        }

        /// <summary>
        /// Bild für Daten im QuickStart
        /// </summary>
        [ConfigureProperty("BildDaten", ConfigMode = EConfigMode.AdditiveWithDynamicItems)]
        public virtual Bitmap BildDaten
        {
            get { return _bildDaten; }
            set { _bildDaten = value; }
        }

        [ConfigureProperty("AktiveBild", ConfigMode = EConfigMode.AdditiveWithDynamicItems)]
        public virtual Bitmap AktiveBild
        {
            // Getter-only with no backing field; reading it on a type that does not override it
            // throws NotImplementedException.
            get { throw new NotImplementedException(); }
        }

        [ConfigureProperty("Bez", ConfigMode = EConfigMode.AdditiveWithDynamicItems)]
        public virtual string Bez
        {
            get { return _bez; }
            set { _bez = value; }
        }

        [ConfigureProperty("QuickstartID", ConfigMode = EConfigMode.AdditiveWithDynamicItems)]
        public virtual short QuickstartID
        {
            get { return _quickstartID; }
            set { _quickstartID = value; }
        }

        [ConfigureProperty("SuchbaumID", ConfigMode = EConfigMode.AdditiveWithDynamicItems)]
        public virtual short SuchbaumID
        {
            get { return _suchbaumID; }
            set { _suchbaumID = value; }
        }

        [ConfigureProperty("SortNr", ConfigMode = EConfigMode.AdditiveWithDynamicItems)]
        public virtual short SortNr
        {
            get { return _sortNr; }
            set { _sortNr = value; }
        }

        [ConfigureProperty("TypArt", ConfigMode = EConfigMode.AdditiveWithDynamicItems)]
        public virtual ETypArt TypArt
        {
            get { return _typArt; }
            set { _typArt = value; }
        }

        [ConfigureProperty("TecdocTypNr", ConfigMode = EConfigMode.AdditiveWithDynamicItems)]
        public virtual int? TecdocTypNr
        {
            get { return _tecdocTypNr; }
            set { _tecdocTypNr = value; }
        }

        [ConfigureProperty("HasData", ConfigMode = EConfigMode.AdditiveWithDynamicItems)]
        public virtual bool HasData
        {
            get { return _hasdata; }
            set { _hasdata = value; }
        }

        #endregion

        #region Methoden

        /// <summary>
        /// Gibt alle Unterknoten aus der Datenquelle zurück.
        /// </summary>
        /// <returns></returns>
        public virtual Suchbaumknoten GetChildNodes()
        {
            // The base version throws NotImplementedException, so callers get child nodes only
            // from a subclass that overrides it.
            throw new NotImplementedException();
        }

        #endregion

    }
}
