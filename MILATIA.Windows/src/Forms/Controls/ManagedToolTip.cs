/*
 * A ToolTip subclass that adds no behavior; it only reuses ToolTip's toolbox icon.
 */
using System.Drawing;
using System.Windows.Forms;

namespace MILATIA.Windows.Forms.Controls
{
    [ToolboxBitmap(typeof(ToolTip))]
    public class ManagedToolTip : ToolTip
    {
        public ManagedToolTip() : base()
        {
        }
    }
}
