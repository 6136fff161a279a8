// Stand-in for Infragistics.Win.UltraWinMaskedEdit, UltraWinStatusBar and UltraWinChart (Infragistics
// NetAdvantage, which no registry serves): the code only derives from these controls, so each is the
// nearest WinForms control.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinMaskedEdit
{
    public class UltraMaskedEdit : MaskedTextBox
    {
    }
}

namespace Infragistics.Win.UltraWinStatusBar
{
    public class UltraStatusBar : StatusStrip
    {
    }
}

namespace Infragistics.Win.UltraWinChart
{
    public class UltraChart : Control
    {
    }
}
