// Stand-in for Infragistics.Win.UltraWinToolTip (Infragistics NetAdvantage, which no registry serves):
// a tool tip manager that is a WinForms ToolTip, and a tool tip info that holds nothing the code sets.
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolTip
{
    public class UltraToolTipInfo
    {
    }

    public class UltraToolTipManager : ToolTip
    {
        public UltraToolTipManager() { }
        public UltraToolTipManager(IContainer container) : base(container) { }
    }
}
