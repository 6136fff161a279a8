/*
 * Toolbar textbox tool that only passes its key to TextBoxTool.
 */
namespace MILATIA.Windows.Windows.Forms.InfragisticsControls
{
	public class ManagedTextboxTool : Infragistics.Win.UltraWinToolbars.TextBoxTool 
	{
		public ManagedTextboxTool(string key) : base(key) {}
	}
}
