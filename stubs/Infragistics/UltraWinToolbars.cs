// Stand-in for Infragistics.Win.UltraWinToolbars (Infragistics NetAdvantage, which no registry serves):
// a toolbars manager with no toolbars, dock areas that dock to the side their DockedPosition names, and
// tools that keep their key.
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
    public enum DockedPosition { Left, Right, Top, Bottom }

    public class ToolBase
    {
        public ToolBase(string key) { Key = key; }
        public string Key { get; private set; }
    }

    public class ButtonTool : ToolBase { public ButtonTool(string key) : base(key) { } }
    public class LabelTool : ToolBase { public LabelTool(string key) : base(key) { } }
    public class TextBoxTool : ToolBase { public TextBoxTool(string key) : base(key) { } }

    public class UltraToolbarsManager : Component, ISupportInitialize
    {
        public UltraToolbarsManager(IContainer container)
        {
            if (container != null)
                container.Add(this);
        }

        public int DesignerFlags { get; set; }
        public ContainerControl DockWithinContainer { get; set; }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class UltraToolbarsDockArea : Control
    {
        private DockedPosition _position;

        public UltraToolbarsManager ToolbarsManager { get; set; }

        public DockedPosition DockedPosition
        {
            get { return _position; }
            set { _position = value; Dock = (DockStyle)System.Enum.Parse(typeof(DockStyle), value.ToString()); }
        }
    }
}
