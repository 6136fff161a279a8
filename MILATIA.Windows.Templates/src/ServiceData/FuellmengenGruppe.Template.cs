using MILATIA.Collections;

namespace MILATIA.Windows.Templates.ServiceData
{
	/// <summary>
	/// Beschreibt Füllmengen eines Typen (Fahrzeugtyp, Motortyp...).
	/// </summary>
	public abstract class FuellmengenGruppe : TemplateBase
	{
		#region Member
		/// <summary>
		/// The name and the list of positions start as null, not empty, until they are assigned.
		/// </summary>
		private int _grpnr;
		private string _bez;
		private DataList<FuellmengenPosition> _fuellpos;
		#endregion Member
		#region Properties
		/// <summary>
		/// Gets / Sets the GrpNr
		/// </summary>
		public virtual int GrpNr {
			get { return _grpnr; }
			set { _grpnr = value; }
		}
		/// <summary>
		/// Gets / Sets the Bez
		/// </summary>
		public virtual string Bez {
			get { return _bez; }
			set { _bez = value; }
		}
		/// <summary>
		/// Gets / Sets the FuellmengenPositionen
		/// </summary>
		public virtual DataList<FuellmengenPosition> FuellmengenPositionen {
			// Returns the stored list instance, so changes made by a caller affect this group.
			get { return _fuellpos; }
			set { _fuellpos = value; }
		}
		#endregion Properties
	}
}
