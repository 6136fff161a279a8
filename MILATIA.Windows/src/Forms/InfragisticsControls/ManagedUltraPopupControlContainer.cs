/*
 * Subclasses the Infragistics popup container, adding only the two constructors, one of which
 * passes a component container to the base class.
 */
using System.ComponentModel;
using System.Windows.Forms;

using MILATIA.Globalization;
using MILATIA.Security;

namespace MILATIA.Windows.Forms.InfragisticsControls {
    public class ManagedUltraPopupControlContainer : Infragistics.Win.Misc.UltraPopupControlContainer {
        public ManagedUltraPopupControlContainer() {
        }
        public ManagedUltraPopupControlContainer(IContainer container) : base(container) {
        }
    }
}
