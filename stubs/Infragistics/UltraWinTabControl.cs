// Stand-in for Infragistics.Win.UltraWinTabControl (Infragistics NetAdvantage, which no registry serves):
// the tab control is a WinForms TabControl, each page a TabPage; an UltraTab is the tab of one page,
// found in Tabs by the page's Name (its key). A hidden tab's page is taken out of the control.
using System.Collections.Generic;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabControl
{
    public enum UltraTabControlStyle { Default, Flat, Office2003, VisualStudio2005, Office2007Ribbon }

    public class UltraTab
    {
        private readonly UltraTabPageControl _page;
        private UltraTabControl _owner;

        internal UltraTab(UltraTabPageControl page) { _page = page; }

        internal UltraTabPageControl TabPage { get { return _page; } }
        public string Text { get { return _page.Text; } set { _page.SetText(value); } }
        public bool Enabled { get { return _page.Enabled; } set { _page.Enabled = value; } }

        public bool Visible
        {
            get { return _page.Parent != null; }
            set
            {
                if (_page.Parent != null)
                    _owner = (UltraTabControl)_page.Parent;
                if (!value && _page.Parent != null)
                    _owner.TabPages.Remove(_page);
                else if (value && _page.Parent == null && _owner != null)
                    _owner.TabPages.Add(_page);
            }
        }
    }

    public class UltraTabPageControl : TabPage
    {
        internal void SetText(string text) { base.Text = text; }

        /// <summary>The page's tab, null until the page belongs to a tab control.</summary>
        public UltraTab Tab { get { return Parent is UltraTabControl ? ((UltraTabControl)Parent).TabOf(this) : null; } }
    }

    public class UltraTabControl : TabControl
    {
        private readonly Dictionary<TabPage, UltraTab> _tabs = new Dictionary<TabPage, UltraTab>();

        public UltraTabControlStyle Style { get; set; }

        internal UltraTab TabOf(UltraTabPageControl page)
        {
            UltraTab tab;
            if (!_tabs.TryGetValue(page, out tab))
                _tabs[page] = tab = new UltraTab(page);
            return tab;
        }

        public new UltraTab SelectedTab
        {
            get { return base.SelectedTab is UltraTabPageControl ? TabOf((UltraTabPageControl)base.SelectedTab) : null; }
            set { base.SelectedTab = value == null ? null : value.TabPage; }
        }

        public TabsCollection Tabs { get { return new TabsCollection(this); } }

        public class TabsCollection
        {
            private readonly UltraTabControl _control;
            internal TabsCollection(UltraTabControl control) { _control = control; }

            public UltraTab this[string key]
            {
                get
                {
                    foreach (UltraTab tab in _control._tabs.Values)
                        if (tab.TabPage.Name == key)
                            return tab;
                    foreach (TabPage page in _control.TabPages)
                        if (page.Name == key && page is UltraTabPageControl)
                            return _control.TabOf((UltraTabPageControl)page);
                    throw new KeyNotFoundException(key);
                }
            }
        }
    }
}
