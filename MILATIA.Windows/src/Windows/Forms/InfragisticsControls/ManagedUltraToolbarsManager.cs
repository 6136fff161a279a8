namespace MILATIA.Windows.Windows.Forms.InfragisticsControls
{
	/// <summary>
	/// Toolbars manager of a managed form; styled through the form's style manager.
	/// </summary>
	public class ManagedUltraToolbarsManager : Infragistics.Win.UltraWinToolbars.UltraToolbarsManager
	{
		public ManagedUltraToolbarsManager(System.ComponentModel.IContainer container) : base(container) { }
	}
}
