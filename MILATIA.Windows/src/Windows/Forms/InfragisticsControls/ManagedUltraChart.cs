/*
 * UltraChart subclass that adds a settable ColumnBorderColor property.
 */
namespace MILATIA.Windows.Windows.Forms.InfragisticsControls
{
	public class ManagedUltraChart : Infragistics.Win.UltraWinChart.UltraChart
	{
        public System.Drawing.Color ColumnBorderColor { get; set; }
	}
}
