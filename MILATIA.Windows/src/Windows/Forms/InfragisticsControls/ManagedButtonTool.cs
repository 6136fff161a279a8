/*
 * Toolbar button tool that only passes its key to ButtonTool.
 */
namespace MILATIA.Windows.Windows.Forms.InfragisticsControls
{
	public class ManagedButtonTool : Infragistics.Win.UltraWinToolbars.ButtonTool
	{
		public ManagedButtonTool(string key) : base(key) { }
	}
}
