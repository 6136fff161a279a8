/*
 * Abstract record for one inspection position. It holds a number, a description, a display flag,
 * an ETypArt, KtypNr, a Bitmap, and lists of remarks and GenArt entries. The remark list is
 * exposed as a property. The GenArt list is reached only through GetInspektionsPositionsGenArtNr,
 * which throws NotImplementedException here, so a subclass must supply it. Both lists are
 * protected fields, so subclasses can fill them directly.
 */
using System;

using MILATIA.Collections;
using MILATIA.Windows.Templates;
using System.Drawing;

namespace MILATIA.Windows.Templates.ServiceData
{
	#region Class InspektionsPosition (Domain)

	/// <summary>
	/// Instances of this class represent a single Inspektions Position.
	/// </summary>
	public abstract class InspektionsPosition:TemplateBase
	{
        #region Members

        /// <summary>
        /// Nullable, yet it starts as false rather than null. Null is still possible through the
        /// setter.
        /// </summary>
        private Nullable<Boolean> _anzeige = false;
        private ETypArt _typ;
        private Int32 _posnr = 0;
        private String _bez = null;
        /// <summary>
        /// Set independently through HasGenArt; it is not derived from the GenArt list.
        /// </summary>
        private Boolean _hasgenart = false;
        /// <summary>
        /// Both lists start null, so callers must check InspektionsPositionsBemerkungen for null
        /// before they iterate it.
        /// </summary>
        protected DataList<InspektionsPositionsBemerkung> _inspposbem = null;
        protected DataList<InspektionsPositionsGenArt> _inspposgenartnr = null;
        private Int32 _ktypnr = 0;
        /// <summary>
        /// This class only stores the Bitmap reference and never disposes it.
        /// </summary>
        private Bitmap _artikel;

        /// <summary>
        /// Anzeige, Artikel, KtypNr and Typ sit in the Members region and are not virtual, unlike
        /// the properties below, so subclasses cannot override them.
        /// </summary>
        public Nullable<Boolean> Anzeige
        {
            get { return _anzeige; }
            set { _anzeige = value; }
        }

        public Bitmap Artikel
        {
            get { return _artikel; }
            set { _artikel = value; }
        }

        public Int32 KtypNr
        {
            get { return _ktypnr; }
            set { _ktypnr = value; }
        }

        public ETypArt Typ
        {
            get { return _typ; }
            set { _typ = value; }
        }
        #endregion Members

        #region Constructor

        protected InspektionsPosition()
        {
        }
        #endregion Constructor

        #region Properties

        public virtual int PosNr
        {
            get { return _posnr; }
            set { _posnr = value; }
        }

        public virtual String Bez
        {
            get { return _bez; }
            set { _bez = value; }
        }

        public virtual Boolean HasGenArt
        {
            get { return _hasgenart; }
            set { _hasgenart = value; }
        }

        public virtual DataList<InspektionsPositionsBemerkung> InspektionsPositionsBemerkungen
        {
            get { return _inspposbem; }
            set { _inspposbem = value; }
        }

        #endregion Properties

        #region Methods

        public virtual DataList<InspektionsPositionsGenArt> GetInspektionsPositionsGenArtNr()
        {
            throw new NotImplementedException();
        }
        #endregion Methods
    }
    #endregion Class InspektionsPosition
}
