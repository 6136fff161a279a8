/*
 * Toolbar label tool that only passes its key to LabelTool.
 */
namespace MILATIA.Windows.Windows.Forms.InfragisticsControls
{
	public class ManagedLabelTool : Infragistics.Win.UltraWinToolbars.LabelTool
	{
		public ManagedLabelTool(string key) : base(key) {}
	}
}
