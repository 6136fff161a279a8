namespace MILATIA.Windows.Templates.ServiceData
{
	/// <summary>
	/// Beschreibt eine Füllmengeneinheit
	/// </summary>
	public abstract class FuellmengenEinheit : TemplateBase
	{
		#region Member
		/// <summary>
		/// The unit number defaults to zero and the name to null.
		/// </summary>
		private int _unitnr;
		private string _bez;
		#endregion Member
		#region Properties
		/// <summary>
		/// Gets / Sets the UnitNr
		/// </summary>
		public virtual int UnitNr {
			get { return _unitnr; }
			set { _unitnr = value; }
		}
		/// <summary>
		/// Gets / Sets the Bez
		/// </summary>
		public virtual string Bez {
			get { return _bez; }
			set { _bez = value; }
		}
		#endregion Properties
	}
}
