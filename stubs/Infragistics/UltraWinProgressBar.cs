// Stand-in for Infragistics.Win.UltraWinProgressBar (Infragistics NetAdvantage, which no registry serves):
// paints its Appearance back colour, fills Value/Maximum of its width with FillAppearance's colour and
// writes the percentage where the text is "[Formatted]".
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinProgressBar
{
    public class UltraProgressBar : Control
    {
        private int _value;

        public UltraProgressBar()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            Maximum = 100;
            Step = 1;
        }

        public Appearance Appearance { get; set; } = new Appearance();
        public Appearance FillAppearance { get; set; } = new Appearance();
        public UIElementBorderStyle BorderStyle { get; set; }
        public AlphaBlendMode AlphaBlendMode { get; set; }
        public int Minimum { get; set; }
        public int Maximum { get; set; }
        public int Step { get; set; }

        public int Value
        {
            get { return _value; }
            set { _value = System.Math.Max(Minimum, System.Math.Min(Maximum, value)); Invalidate(); }
        }

        public void PerformStep()
        {
            Value = _value + Step;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Color back = Appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) ? Appearance.BackColor : SystemColors.Window;
            Color fill = FillAppearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) ? FillAppearance.BackColor : SystemColors.Highlight;
            using (Brush b = new SolidBrush(back))
                e.Graphics.FillRectangle(b, ClientRectangle);
            int range = Maximum - Minimum;
            int width = range <= 0 ? 0 : (int)((long)(Width - 2) * (_value - Minimum) / range);
            using (Brush b = new SolidBrush(fill))
                e.Graphics.FillRectangle(b, 1, 1, width, Height - 2);
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, Appearance.BorderColor.IsEmpty ? SystemColors.ControlDark : Appearance.BorderColor, ButtonBorderStyle.Solid);
            string text = Text == "[Formatted]" ? (range <= 0 ? 0 : 100 * (_value - Minimum) / range) + " %" : Text;
            TextRenderer.DrawText(e.Graphics, text, Font, ClientRectangle, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}
