using MILATIA.Collections;
using MILATIA.Base.Windows;

namespace MILATIA.Windows.Templates.TechnicalData
{
	/// <summary>
	/// Beschreibt das Reparaturdatenobjekt
	/// </summary>
	public abstract class RepairDetail
	{
		#region Member
		protected int _SortNr;
		protected string _Bez;
		/// <summary>
		/// A node can hold child details of its own type, so details form a tree; code that walks
		/// it must allow for null child lists.
		/// </summary>
		protected ManagedList<RepairDetail> _Details;
		/// <summary>
		/// The image list is null until it is assigned.
		/// </summary>
		protected ManagedList<VividImage> _Images;
		#endregion Member
		#region Properties
		/// <summary>
		/// Gets / Sets the SortNr
		/// </summary>
		public virtual int SortNr {
			get { return _SortNr; }
			set { _SortNr = value; }
		}
		/// <summary>
		/// Gets / Sets the Bez
		/// </summary>
		public virtual string Bez {
			get { return _Bez; }
			set { _Bez = value; }
		}		
		/// <summary>
		/// Gets / Sets the Details
		/// </summary>
		public virtual ManagedList<RepairDetail> Details {
			get { return _Details; }
			set { _Details = value; }
		}
		/// <summary>
		/// Gets / Sets the Images
		/// </summary>
		public virtual ManagedList<VividImage> Images {
			get { return _Images; }
			set { _Images = value; }
		}
		#endregion Properties
	}
}
