/*
 * UltraToolTipManager subclass with only two constructors; the container overload passes the
 * container to the base so the manager is registered with it.
 */
using System.Windows.Forms;
using System.ComponentModel;

using MILATIA.Globalization;
using MILATIA.Design;
using MILATIA.Security;

using Infragistics.Win;
using Infragistics.Win.UltraWinToolTip;

namespace MILATIA.Windows.Forms.InfragisticsControls
{
    public class ManagedUltraToolTipManager : UltraToolTipManager
    {
        public ManagedUltraToolTipManager()
        {
        }

        public ManagedUltraToolTipManager(IContainer container)
            : base(container)
        {
        }
    }
}
