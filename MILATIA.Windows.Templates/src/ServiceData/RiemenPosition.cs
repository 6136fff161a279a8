/*
 * Abstract record for one Riemen position. It holds a number, a description, a remark, a
 * RiemenBild object and a Bitmap, each a plain field behind a property. Every reference starts
 * null and the number starts at 0.
 */
using System;
using MILATIA.Collections;
using MILATIA.Windows.Templates;
using System.Drawing;

namespace MILATIA.Windows.Templates.ServiceData
{
	#region Class RiemenPosition (Domain)

	/// <summary>
	/// Instances of this class represent a single Riemen Position.
	/// </summary>
	public abstract class RiemenPosition: TemplateBase
	{
        #region Members
        /// <summary>
        /// These fields have no access modifier, so they are private to this class.
        /// </summary>
        Int32 _posnr = 0;
        String _bez = null;
        String _bem = null;
        RiemenBild _riemenbild = null;
        /// <summary>
        /// Bild holds a Bitmap separate from RiemenBild; the two are set separately and nothing
        /// keeps them in step.
        /// </summary>
        Bitmap _bild = null;

        /// <summary>
        /// Bild is not virtual, unlike the other properties, so a subclass cannot override it.
        /// </summary>
        public Bitmap Bild
        {
            get { return _bild; }
            set { _bild = value; }
        }
        #endregion Members

        #region Constructor

        protected RiemenPosition()
        {
        }
        #endregion Constructor

        #region Properties

        public virtual Int32 PosNr
        {
            get { return _posnr; }
            set { _posnr = value; }
        }

        public virtual String Bez
        {
            get { return _bez; }
            set { _bez = value; }
        }

        public virtual String Bemerkung
        {
            get { return _bem; }
            set { _bem = value; }
        }

        public virtual RiemenBild RiemenBild
        {
            get { return _riemenbild; }
            set { _riemenbild = value; }
        }

        #endregion Properties
    }
    #endregion Class RiemenPosition
}
