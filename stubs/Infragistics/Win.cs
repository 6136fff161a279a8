// Stand-in for the Infragistics.Win shared types (Infragistics NetAdvantage, which no registry serves):
// appearances, enums and filter interfaces that MILATIA's code calls. Appearance keeps what is set and
// reports which properties were set; the controls in the other files paint with it.
using System.Drawing;

namespace Infragistics.Win
{
    public enum DefaultableBoolean { Default, True, False }
    public enum HAlign { Default, Left, Center, Right }
    public enum VAlign { Default, Top, Middle, Bottom }
    public enum UIElementBorderStyle { Default, None, Solid, Dotted4, Inset, Raised }
    public enum UIElementButtonStyle { Default, Flat, Button3D }
    public enum Alpha { Default, Opaque, Transparent, UseAlphaLevel }
    public enum AlphaBlendMode { Default, Disabled, Optimized, Standard }
    public enum GradientStyle { Default, None, Vertical, Horizontal, BackwardDiagonal, ForwardDiagonal }
    public enum GradientAlignment { Default, Element, Client, Form }
    public enum TextTrimming { Default, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath }
    [System.Flags]
    public enum AppearancePropFlags { None = 0, BackColor = 1, ForeColor = 2 }
    [System.Flags]
    public enum DrawPhase { None = 0, BeforeDrawFocus = 1 }

    public class FontData
    {
        public string BoldAsString { get; set; }
    }

    public struct AppearanceData
    {
        public Color BackColor;
        public Color ForeColor;
    }

    public class Appearance
    {
        private Color _backColor, _foreColor;
        private AppearancePropFlags _set;

        public Color BackColor { get { return _backColor; } set { _backColor = value; _set |= AppearancePropFlags.BackColor; } }
        public Color ForeColor { get { return _foreColor; } set { _foreColor = value; _set |= AppearancePropFlags.ForeColor; } }
        public Color BackColor2 { get; set; }
        public Color BorderColor { get; set; }
        public GradientStyle BackGradientStyle { get; set; }
        public Alpha ThemedElementAlpha { get; set; }
        public HAlign TextHAlign { get; set; }
        public HAlign ImageHAlign { get; set; }
        public TextTrimming TextTrimming { get; set; }
        public object Image { get; set; }
        public FontData FontData { get; } = new FontData();

        public string TextHAlignAsString
        {
            get { return TextHAlign.ToString(); }
            set { TextHAlign = (HAlign)System.Enum.Parse(typeof(HAlign), value); }
        }

        public string TextVAlignAsString { get; set; }

        public bool HasPropertyBeenSet(AppearancePropFlags flags)
        {
            return (_set & flags) == flags;
        }
    }

    public struct UIElementDrawParams
    {
    }

    public interface IUIElementDrawFilter
    {
        bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams);
        DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams);
    }

    public interface IUIElementCreationFilter
    {
    }
}

namespace Infragistics.Samples.CreationFilters
{
    /// <summary>Stand-in for the vendor sample filter; the stand-in grid has no header check box to create.</summary>
    public class HeaderCheckBoxCreationFilter : Infragistics.Win.IUIElementCreationFilter
    {
    }

    /// <summary>Stand-in for the vendor sample filter; the stand-in explorer bar has no quick customize button to remove.</summary>
    public class RemoveQuickCustomizeButtonCreationFilter : Infragistics.Win.IUIElementCreationFilter
    {
    }
}

namespace Infragistics.Win.UltraWinExplorerBar
{
    public enum ItemDragStyle { Default, None, Standard }
}
