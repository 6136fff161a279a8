// Stand-in for Infragistics.Win.UltraWinEditors (Infragistics NetAdvantage, which no registry serves):
// the check editor is a WinForms CheckBox, the date editor a DateTimePicker whose Value is an object.
using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
    public class UltraCheckEditor : CheckBox
    {
    }

    public class UltraDateTimeEditor : DateTimePicker
    {
        public IUIElementDrawFilter DrawFilter { get; set; }

        /// <summary>The date shown; null leaves it as it is.</summary>
        public new object Value
        {
            get { return base.Value; }
            set { if (value != null) base.Value = Convert.ToDateTime(value); }
        }
    }
}
