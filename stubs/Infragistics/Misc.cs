// Stand-in for Infragistics.Win.Misc (Infragistics NetAdvantage, which no registry serves): the group box is a
// WinForms GroupBox, so it shows its caption (Text) and its children; Appearance.BackColor fills it.
// The buttons and the label are WinForms ones; the popup container is a component that holds nothing.
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
    public enum GroupBoxBorderStyle { Default, None, Rectangular3D, RectangularSolid, RectangularInset }
    public enum GroupBoxViewStyle { Default, Office2003, Office2007, VisualStudio2005, XP }

    public class UltraButton : Button
    {
    }

    public class UltraDropDownButton : Button
    {
    }

    public class UltraLabel : Label
    {
    }

    public class UltraPopupControlContainer : System.ComponentModel.Component
    {
        public UltraPopupControlContainer() { }
        public UltraPopupControlContainer(System.ComponentModel.IContainer container) { container.Add(this); }
    }

    public class UltraGroupBox : GroupBox, System.ComponentModel.ISupportInitialize
    {
        private Appearance _appearance = new Appearance();

        public Appearance Appearance
        {
            get { return _appearance; }
            set { _appearance = value ?? new Appearance(); Invalidate(); }
        }

        public Color BackColorInternal
        {
            get { return BackColor; }
            set { BackColor = value; }
        }

        public GroupBoxBorderStyle BorderStyle { get; set; }
        public GroupBoxViewStyle ViewStyle { get; set; }
        public bool UseAppStyling { get; set; }

        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>The box paints with Appearance.BackColor once that is set.</summary>
        public override Color BackColor
        {
            get { return _appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) ? _appearance.BackColor : base.BackColor; }
            set { base.BackColor = value; }
        }
    }
}
