/*
 * Toolbox-visible UltraToolTipInfo subclass that adds only an empty constructor and otherwise
 * behaves like its base.
 */
using System.Drawing;
using System.ComponentModel;

using Infragistics.Win.UltraWinToolTip;

namespace MILATIA.Windows.Forms.InfragisticsControls
{
    [ToolboxBitmap(typeof(UltraToolTipInfo))]
    [ToolboxItem(true)]
    public class ManagedUltraToolTipInfo : UltraToolTipInfo
    {
        public ManagedUltraToolTipInfo()
        {
        }

    }
}
