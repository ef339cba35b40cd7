// Stand-in for Crownwood.DotNetMagic.Controls.TabbedGroups: a group of tab pages (one leaf) that the
// WeChat window docks its panes in, built on the WinForms TabControl. Pages cannot be dragged into new
// groups; the menu texts and layout properties are kept as set.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;

namespace Crownwood.DotNetMagic.Controls
{
    public enum DisplayTabModes
    {
        ShowAll,
        ActiveTabsOnly
    }

    public class TGCloseRequestEventArgs : EventArgs
    {
        public bool Cancel { get; set; }
    }

    /// <summary>The pages of one leaf; adding one shows it in the leaf's tab control.</summary>
    public class TabGroupPages
    {
        private readonly TabGroupLeaf leaf;
        private readonly List<TabPage> pages = new List<TabPage>();

        internal TabGroupPages(TabGroupLeaf leaf)
        {
            this.leaf = leaf;
        }

        public int Count
        {
            get { return pages.Count; }
        }

        public TabPage this[int index]
        {
            get { return pages[index]; }
        }

        public void Add(TabPage page)
        {
            pages.Add(page);
            System.Windows.Forms.TabPage tab = new System.Windows.Forms.TabPage(page.Title);
            page.Dock = DockStyle.Fill;
            tab.Controls.Add(page);
            leaf.TabControl.TabPages.Add(tab);
            if (page.Selected)
                leaf.TabControl.SelectedTab = tab;
        }

    }

    /// <summary>
    /// The tab control of a leaf. Selecting the page that is already selected counts as a page change, so a
    /// page selected in code is told it is shown.
    /// </summary>
    public class TabGroupTabControl : System.Windows.Forms.TabControl
    {
        internal Action Reselected;

        public new int SelectedIndex
        {
            get { return base.SelectedIndex; }
            set
            {
                if (base.SelectedIndex == value && Reselected != null)
                    Reselected();
                else
                    base.SelectedIndex = value;
            }
        }
    }

    public class TabGroupLeaf
    {
        internal TabGroupLeaf()
        {
            TabControl = new TabGroupTabControl();
            TabControl.Dock = DockStyle.Fill;
            TabPages = new TabGroupPages(this);
        }

        public TabGroupTabControl TabControl { get; private set; }

        public TabGroupPages TabPages { get; private set; }
    }

    public class TabbedGroups : UserControl, ISupportInitialize
    {
        public delegate void PageCloseRequestHandler(TabbedGroups tg, TGCloseRequestEventArgs e);

        public delegate void PageChangeHandler(TabbedGroups tg, TabPage tp);

        // No close button or menu is drawn, so no page asks to close.
        public event PageCloseRequestHandler PageCloseRequest;

        public event PageChangeHandler PageChanged;

        private readonly TabGroupLeaf leaf = new TabGroupLeaf();

        public TabbedGroups()
        {
            Controls.Add(leaf.TabControl);
            leaf.TabControl.SelectedIndexChanged += delegate { pageChanged(); };
            leaf.TabControl.Reselected = pageChanged;
        }

        private void pageChanged()
        {
            if (PageChanged != null)
                PageChanged(this, ActiveTabPage);
        }

        public TabGroupLeaf ActiveLeaf
        {
            get { return leaf; }
        }

        /// <summary>The page of the selected tab, or null when the group is empty.</summary>
        public TabPage ActiveTabPage
        {
            get
            {
                int i = leaf.TabControl.SelectedIndex;
                return i >= 0 && i < leaf.TabPages.Count ? leaf.TabPages[i] : null;
            }
        }

        public bool AtLeastOneLeaf { get; set; }
        public bool AutoCompact { get; set; }
        public string CloseMenuText { get; set; }
        public DisplayTabModes DisplayTabMode { get; set; }
        public string MoveNextMenuText { get; set; }
        public string MovePreviousMenuText { get; set; }
        public string NewHorizontalMenuText { get; set; }
        public string NewVerticalMenuText { get; set; }
        public object ProminentLeaf { get; set; }
        public string ProminentMenuText { get; set; }
        public string RebalanceMenuText { get; set; }
        public Color ResizeBarColor { get; set; }
        public VisualStyle Style { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
