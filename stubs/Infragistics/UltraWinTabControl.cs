// Small stand-in for the Infragistics WinForms controls (not served by any registry), written on
// top of Windows Forms: the tab control of Infragistics.Win.UltraWinTabControl.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabControl
{
    /// <summary>
    /// A tab control whose tabs are UltraTabs; each shows its UltraTabPageControl while Visible.
    /// </summary>
    public class UltraTabControl : TabControl, ISupportInitialize
    {
        private readonly UltraTabsCollection m_tabs;

        /// <summary>
        /// Creates the control with no tabs.
        /// </summary>
        public UltraTabControl()
        {
            m_tabs = new UltraTabsCollection(this);
        }

        /// <summary>Appearance (kept without effect).</summary>
        public new Infragistics.Win.Appearance Appearance { get; set; }

        /// <summary>The tabs, in display order.</summary>
        public UltraTabsCollection Tabs
        {
            get { return m_tabs; }
        }

        /// <summary>The page of controls shared by all tabs; it adds no tab.</summary>
        public UltraTabSharedControlsPage SharedControlsPage { get; set; }

        /// <summary>The selected tab, or null.</summary>
        public new UltraTab SelectedTab
        {
            get
            {
                UltraTabPageControl page = base.SelectedTab as UltraTabPageControl;
                return (page == null) ? null : page.Tab;
            }
            set { base.SelectedTab = (value == null) ? null : value.TabPage; }
        }

        /// <summary>Starts the designer's initialization.</summary>
        public void BeginInit()
        {
        }

        /// <summary>Ends the designer's initialization.</summary>
        public void EndInit()
        {
        }

        /// <summary>
        /// Shows the pages of the visible tabs in the order of Tabs, and hides the others.
        /// </summary>
        internal void ShowVisibleTabs()
        {
            int index = 0;
            foreach (UltraTab tab in m_tabs)
            {
                if (tab.TabPage == null)
                    continue;

                bool isShown = this.TabPages.Contains(tab.TabPage);
                if (tab.Visible && !isShown)
                    this.TabPages.Insert(index, tab.TabPage);
                else if (!tab.Visible && isShown)
                    this.TabPages.Remove(tab.TabPage);

                if (tab.Visible)
                    index++;
            }
        }

        /// <summary>
        /// Creates the collection of child controls, which takes tab pages only.
        /// </summary>
        protected override Control.ControlCollection CreateControlsInstance()
        {
            return new PageCollection(this);
        }

        /// <summary>
        /// Child controls of the tab control: adding the shared controls page adds no tab.
        /// </summary>
        private class PageCollection : TabControl.ControlCollection
        {
            /// <summary>
            /// Creates the collection of the owner.
            /// </summary>
            public PageCollection(TabControl owner) : base(owner)
            {
            }

            /// <summary>
            /// Adds a tab page; other controls are ignored.
            /// </summary>
            public override void Add(Control value)
            {
                if (value is TabPage)
                    base.Add(value);
            }
        }
    }

    /// <summary>
    /// The tabs of an UltraTabControl.
    /// </summary>
    public class UltraTabsCollection : IEnumerable<UltraTab>
    {
        private readonly UltraTabControl m_owner;
        private readonly List<UltraTab> m_tabs = new List<UltraTab>();

        /// <summary>
        /// Creates the collection of the owner.
        /// </summary>
        internal UltraTabsCollection(UltraTabControl owner)
        {
            m_owner = owner;
        }

        /// <summary>Tab at the index.</summary>
        public UltraTab this[int index]
        {
            get { return m_tabs[index]; }
        }

        /// <summary>
        /// Adds the tabs.
        /// </summary>
        /// <param name="tabs">Tabs to add</param>
        public void AddRange(UltraTab[] tabs)
        {
            foreach (UltraTab tab in tabs)
            {
                tab.Owner = m_owner;
                m_tabs.Add(tab);
            }
            m_owner.ShowVisibleTabs();
        }

        /// <summary>Enumerates the tabs.</summary>
        public IEnumerator<UltraTab> GetEnumerator()
        {
            return m_tabs.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return m_tabs.GetEnumerator();
        }
    }

    /// <summary>
    /// A tab: its text, key, page and visibility. Its Text is set from resources.
    /// </summary>
    public class UltraTab
    {
        private string m_text = "";
        private UltraTabPageControl m_tabPage;
        private bool m_visible = true;

        /// <summary>The tab control that holds the tab.</summary>
        internal UltraTabControl Owner { get; set; }

        /// <summary>Names of nested objects the designer applied resources to.</summary>
        public string ForceApplyResources { get; set; }

        /// <summary>Key of the tab.</summary>
        public string Key { get; set; }

        /// <summary>Text shown on the tab.</summary>
        public string Text
        {
            get { return m_text; }
            set
            {
                m_text = value;
                if (m_tabPage != null)
                    m_tabPage.Text = value;
            }
        }

        /// <summary>The page shown while the tab is selected.</summary>
        public UltraTabPageControl TabPage
        {
            get { return m_tabPage; }
            set
            {
                m_tabPage = value;
                if (value != null)
                {
                    value.Tab = this;
                    value.Text = m_text;
                }
            }
        }

        /// <summary>False removes the tab from view.</summary>
        public bool Visible
        {
            get { return m_visible; }
            set
            {
                m_visible = value;
                if (this.Owner != null)
                    this.Owner.ShowVisibleTabs();
            }
        }
    }

    /// <summary>
    /// The page of a tab.
    /// </summary>
    public class UltraTabPageControl : TabPage
    {
        /// <summary>The tab whose page this is.</summary>
        public UltraTab Tab { get; internal set; }
    }

    /// <summary>
    /// The page of controls shared by all tabs (none here).
    /// </summary>
    public class UltraTabSharedControlsPage : Panel
    {
    }
}
