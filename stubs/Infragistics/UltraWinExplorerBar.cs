// Stand-in for Infragistics.Win.UltraWinExplorerBar (Infragistics NetAdvantage, which no registry serves):
// the explorer bar is a Panel holding its groups, one below the other; a group keeps its place (VirtualRect)
// and header height, which callers read by reflection, as they do the bar's ScrollPosition.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinExplorerBar
{
    public class UltraExplorerBarGroup
    {
        public bool Visible { get; set; } = true;
        internal Rectangle VirtualRect { get; set; }
        internal int HeaderHeight { get { return 20; } }
    }

    public class UltraExplorerBar : Panel
    {
        public IUIElementDrawFilter DrawFilter { get; set; }
        public IUIElementCreationFilter CreationFilter { get; set; }
        public List<UltraExplorerBarGroup> Groups { get; } = new List<UltraExplorerBarGroup>();

        internal int ScrollPosition
        {
            get { return -AutoScrollPosition.Y; }
            set { AutoScrollPosition = new Point(0, value); }
        }
    }

    public class UltraExplorerBarContainerControl : Panel
    {
    }
}
