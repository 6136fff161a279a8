using MILATIA.Collections;

namespace MILATIA.Windows.Templates.ServiceData
{
	/// <summary>
	/// Beschreibt ein Riemen-System (auch Zahnriemen-System)
	/// </summary>
	public abstract class RiemenSystem : TemplateBase
	{
		#region Member
		/// <summary>
		/// Keys default to zero and the criterion string to null until they are assigned.
		/// </summary>
		private int _ktypnr;
		private ETypArt _typ;
		private int _riemennr;
		private string _krit;
		/// <summary>
		/// Protected so subclasses can fill the belt groups; no property exposes this field.
		/// </summary>
		protected DataList<RiemenGruppe> _arrRiemenGruppen;
		#endregion Member
		#region Properties
		/// <summary>
		/// Gets / Sets the KtypNr
		/// </summary>
		public virtual int KtypNr {
			get { return _ktypnr; }
			set { _ktypnr = value; }
		}
		/// <summary>
		/// Gets / Sets the Typ
		/// </summary>
		public ETypArt Typ {
			// Not virtual, unlike the other properties, so subclasses cannot override it.
			get { return _typ; }
			set { _typ = value; }
		}
		/// <summary>
		/// Gets / Sets the RiemenNr
		/// </summary>
		public virtual int RiemenNr {
			get { return _riemennr; }
			set { _riemennr = value; }
		}
		/// <summary>
		/// Gets / Sets the Krit
		/// </summary>
		public virtual string Krit {
			get { return _krit; }
			set { _krit = value; }
		}
		#endregion Properties
	}
}
