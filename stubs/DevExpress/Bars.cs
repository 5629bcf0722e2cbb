// Stand-in for DevExpress.XtraBars and DevExpress.XtraBars.Ribbon (no registry serves
// DevExpress): a ribbon drawn with plain WinForms buttons, one strip of page tabs above the
// buttons of the selected page.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;

namespace DevExpress.XtraBars
{
    /// <summary>A collection that tells its owner about each item added.</summary>
    public class NotifyingCollection<T> : Collection<T>
    {
        readonly Action<T> added;
        public NotifyingCollection(Action<T> added) { this.added = added; }
        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); added(item); }
        public void AddRange(IEnumerable<T> items) { foreach (var item in items) Add(item); }
    }

    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }

    public class BarItemImageOptions
    {
        public Image Image { get; set; }
        public Image LargeImage { get; set; }
    }

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item) { Item = item; }
        public BarItem Item { get; }
    }
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class BarItem : Component
    {
        string caption;
        bool enabled = true;
        BarItemVisibility visibility;
        internal Ribbon.RibbonControl Ribbon;

        public int Id { get; set; }
        public string Name { get; set; }
        public BarItemImageOptions ImageOptions { get; } = new BarItemImageOptions();
        public string Caption { get { return caption; } set { caption = value; Ribbon?.Rebuild(); } }
        public bool Enabled { get { return enabled; } set { enabled = value; Ribbon?.Rebuild(); } }
        public BarItemVisibility Visibility { get { return visibility; } set { visibility = value; Ribbon?.Rebuild(); } }
        public event ItemClickEventHandler ItemClick;

        /// <summary>Raises ItemClick as a click on the item's button does.</summary>
        public void PerformClick() { if (Enabled) ItemClick?.Invoke(this, new ItemClickEventArgs(this)); }
    }

    public class BarButtonItem : BarItem { }
}

namespace DevExpress.XtraBars.Ribbon
{
    public enum RibbonControlStyle { Default, Office2007, Office2010, Office2013, Office2019 }

    public class RibbonForm : Form
    {
        public RibbonControl Ribbon { get; set; }
        public DefaultBoolean AllowFormGlass { get; set; }
    }

    public class RibbonQuickAccessToolbar { public bool ShowCustomizeItem { get; set; } }

    public class RibbonPageGroup : Component
    {
        bool enabled = true, visible = true;
        internal RibbonPage Page;
        public RibbonPageGroup() { ItemLinks = new XtraBars.NotifyingCollection<BarItem>(i => Page?.Ribbon?.Rebuild()); }
        public string Name { get; set; }
        public XtraBars.NotifyingCollection<BarItem> ItemLinks { get; }
        public bool Enabled { get { return enabled; } set { enabled = value; Page?.Ribbon?.Rebuild(); } }
        public bool Visible { get { return visible; } set { visible = value; Page?.Ribbon?.Rebuild(); } }
    }

    public class RibbonPage : Component
    {
        bool visible = true;
        internal RibbonControl Ribbon;
        public RibbonPage() { Groups = new XtraBars.NotifyingCollection<RibbonPageGroup>(g => { g.Page = this; Ribbon?.Rebuild(); }); }
        public string Name { get; set; }
        public string Text { get; set; }
        public XtraBars.NotifyingCollection<RibbonPageGroup> Groups { get; }
        public bool Visible { get { return visible; } set { visible = value; Ribbon?.Rebuild(); } }
    }

    /// <summary>
    /// The ribbon: a row of page tabs and, below it, a button for each visible item of the selected
    /// page. Changes made from another thread are redrawn on the thread that owns the control.
    /// </summary>
    public class RibbonControl : UserControl, ISupportInitialize, IDXMenuManager
    {
        readonly FlowLayoutPanel tabs = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 28 };
        readonly FlowLayoutPanel body = new FlowLayoutPanel { Dock = DockStyle.Fill };
        RibbonPage selectedPage;
        bool initializing;

        public RibbonControl()
        {
            Dock = DockStyle.Top;
            Controls.Add(body);
            Controls.Add(tabs);
            Items = new XtraBars.NotifyingCollection<BarItem>(i => { i.Ribbon = this; Rebuild(); });
            Pages = new XtraBars.NotifyingCollection<RibbonPage>(p => { p.Ribbon = this; Rebuild(); });
        }

        public BarButtonItem ExpandCollapseItem { get; } = new BarButtonItem { Visibility = BarItemVisibility.Never };
        public BarItem SearchEditItem { get; } = new BarItem { Visibility = BarItemVisibility.Never };
        public XtraBars.NotifyingCollection<BarItem> Items { get; }
        public XtraBars.NotifyingCollection<RibbonPage> Pages { get; }
        public int MaxItemId { get; set; }
        public RibbonControlStyle RibbonStyle { get; set; }
        public DefaultBoolean ShowApplicationButton { get; set; }
        public DefaultBoolean ShowDisplayOptionsMenuButton { get; set; }
        public DefaultBoolean ShowExpandCollapseButton { get; set; }
        public bool ShowToolbarCustomizeItem { get; set; }
        public RibbonQuickAccessToolbar Toolbar { get; } = new RibbonQuickAccessToolbar();

        public RibbonPage SelectedPage
        {
            get { return selectedPage != null && selectedPage.Visible ? selectedPage : Pages.FirstOrDefault(p => p.Visible); }
            set { selectedPage = value; Rebuild(); }
        }

        public void BeginInit() { initializing = true; }
        public void EndInit() { initializing = false; Rebuild(); }

        internal void Rebuild()
        {
            if (initializing) return;
            if (IsHandleCreated && InvokeRequired) { BeginInvoke((Action)Rebuild); return; }
            tabs.Controls.Clear();
            body.Controls.Clear();
            var selected = SelectedPage;
            foreach (var page in Pages.Where(p => p.Visible))
            {
                var tab = new Button { Text = page.Text, AutoSize = true, FlatStyle = FlatStyle.Flat };
                if (page == selected) tab.BackColor = SystemColors.Highlight;
                var p = page;
                tab.Click += (s, e) => SelectedPage = p;
                tabs.Controls.Add(tab);
            }
            if (selected == null) return;
            // Only items whose Visibility is Never are left out here, so an OnlyInCustomizing item
            // still gets a button, unlike DevExpress, which shows such an item only while the
            // ribbon is being customized.
            foreach (var group in selected.Groups.Where(g => g.Visible))
                foreach (var item in group.ItemLinks.Where(i => i.Visibility != BarItemVisibility.Never))
                {
                    var button = new Button
                    {
                        Text = item.Caption, Enabled = group.Enabled && item.Enabled, Size = new Size(96, 80),
                        Image = item.ImageOptions.LargeImage ?? item.ImageOptions.Image,
                        TextImageRelation = TextImageRelation.ImageAboveText
                    };
                    var it = item;
                    button.Click += (s, e) => it.PerformClick();
                    body.Controls.Add(button);
                }
        }
    }
}
