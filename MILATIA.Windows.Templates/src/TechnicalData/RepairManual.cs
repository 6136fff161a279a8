/*
 * Holds a manual entry as overridable properties for its name, sort number, ID and list of repair
 * details; the details list is null until assigned, and _TechnicalData is reachable only from
 * subclasses.
 */
using MILATIA.Collections;

namespace MILATIA.Windows.Templates.TechnicalData {
    public abstract class RepairManual {
		#region Members
		protected string _Bez;
		protected ManagedList<RepairDetail> _Details;
		protected int _ID;
		protected int _SortNr;
		protected TechnicalData _TechnicalData;
		#endregion

		#region Properties
		public virtual string Bez {
			get {
				return _Bez;
			}
			set {
				_Bez = value;
			}
		}

		public virtual int SortNr {
			get {
				return _SortNr;
			}
			set {
				_SortNr = value;
			}
		}

		public virtual int ID {
			get {
				return _ID;
			}
			set {
				_ID = value;
			}
		}

		public virtual ManagedList<RepairDetail> Details {
			get {
				return _Details;
			}
			set {
				_Details = value;
			}
		}
		#endregion
	}
}
