// Stand-in for DevExpress XtraBars (ribbon, bar items, accordion): plain strips and panels whose items raise
// ItemClick/Click. Only the members PDF Super Toolkit calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public enum BarItemLinkAlignment { Default, Left, Right }
    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item) { Item = item; }
        public BarItem Item { get; }
    }
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class BarItem : Component
    {
        public string Caption { get; set; }
        public string Name { get; set; }
        public bool Enabled { get; set; } = true;
        public BarItemLinkAlignment Alignment { get; set; }
        public event ItemClickEventHandler ItemClick;
        public void PerformClick() { ItemClick?.Invoke(this, new ItemClickEventArgs(this)); }
        /// <summary>
        /// The button copies Caption and Enabled once, when it is built, so setting them later does
        /// not change it. DevExpress updates an item's links when these properties change.
        /// </summary>
        internal virtual Control CreateControl()
        {
            var btn = new Button { Text = Caption, AutoSize = true, Enabled = Enabled, Name = Name };
            btn.Click += (s, e) => PerformClick();
            return btn;
        }
    }
    public class BarButtonItem : BarItem { }
    public class BarHeaderItem : BarItem
    {
        internal override Control CreateControl() => new Label { Text = Caption, AutoSize = true, Name = Name };
    }
    public class SkinRibbonGalleryBarItem : BarItem
    {
        internal override Control CreateControl()
        {
            var lst = new ListBox { Name = Name, Width = 220, Height = 70 };
            // Filled each time its page is shown: the skins as they are then, the one in use marked
            lst.VisibleChanged += (s, e) =>
            {
                if (!lst.Visible) return;
                lst.Items.Clear();
                foreach (Skins.SkinContainer skin in Skins.SkinManager.Default.Skins) lst.Items.Add(skin.SkinName);
                lst.SelectedItem = LookAndFeel.UserLookAndFeel.Default.SkinName;
            };
            lst.SelectedIndexChanged += (s, e) => { if (lst.SelectedItem != null) LookAndFeel.UserLookAndFeel.Default.SetSkinStyle((string)lst.SelectedItem); };
            return lst;
        }
    }
    public class BarItemLinkCollection : List<BarItem> { }
    public class BarItems : List<BarItem> { }
}

namespace DevExpress.XtraBars.Ribbon
{
    public class RibbonForm : XtraEditors.XtraForm
    {
        public RibbonControl Ribbon { get; set; }
        public RibbonStatusBar StatusBar { get; set; }
    }
    public class RibbonPageGroup : Component
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
    }
    public class RibbonPage : Component
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public List<RibbonPageGroup> Groups { get; } = new List<RibbonPageGroup>();
    }
    public class ApplicationMenu : Component
    {
        public ApplicationMenu(IContainer container) { container?.Add(this); }
        public string Name { get; set; }
        public RibbonControl Ribbon { get; set; }
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
    }
    public class RibbonControl : TabControl, ISupportInitialize
    {
        public RibbonControl() { Dock = DockStyle.Top; Height = 130; }
        public BarItems Items { get; } = new BarItems();
        public List<RibbonPage> Pages { get; } = new List<RibbonPage>();
        public ApplicationMenu ApplicationButtonDropDownControl { get; set; }
        public RibbonStatusBar StatusBar { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
        /// <summary>
        /// Pages, groups and items become tab pages once, when the control is created. Pages added
        /// later and the ApplicationButtonDropDownControl menu are never shown, unlike in the
        /// DevExpress ribbon.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            foreach (RibbonPage page in Pages)
            {
                var tab = new TabPage(page.Text) { Name = page.Name };
                var flow = new FlowLayoutPanel { Dock = DockStyle.Fill };
                foreach (RibbonPageGroup group in page.Groups)
                {
                    var box = new GroupBox { Text = group.Text, Name = group.Name, AutoSize = true };
                    var items = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoSize = true };
                    foreach (BarItem item in group.ItemLinks) items.Controls.Add(item.CreateControl());
                    box.Controls.Add(items);
                    flow.Controls.Add(box);
                }
                tab.Controls.Add(flow);
                TabPages.Add(tab);
            }
        }
    }
    public class RibbonStatusBar : FlowLayoutPanel
    {
        public RibbonStatusBar() { Dock = DockStyle.Bottom; Height = 24; FlowDirection = FlowDirection.RightToLeft; }
        public RibbonControl Ribbon { get; set; }
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // Every item is laid out from the right edge and Alignment is ignored, while
            // DevExpress places only Right-aligned links on the right of the status bar.
            foreach (BarItem item in ItemLinks) Controls.Add(item.CreateControl());
        }
    }
}

namespace DevExpress.XtraBars.Navigation
{
    public enum ElementStyle { Group, Item }
    public class AccordionControlElementCollection : List<AccordionControlElement>
    {
        public void AddRange(AccordionControlElement[] elements) { base.AddRange(elements); }
    }
    public class AccordionControlElement : Component
    {
        bool mEnabled = true;
        internal Control mControl;
        public string Name { get; set; }
        public string Text { get; set; }
        /// <summary>
        /// Expanded and Style are ignored: every group is always shown open with its items as
        /// buttons, while a DevExpress accordion hides the items of a collapsed group.
        /// </summary>
        public bool Expanded { get; set; }
        public ElementStyle Style { get; set; }
        public AccordionControlElementCollection Elements { get; } = new AccordionControlElementCollection();
        public event EventHandler Click;
        public bool Enabled
        {
            get => mEnabled;
            set { mEnabled = value; if (mControl != null) mControl.Enabled = value; }
        }
        internal void RaiseClick() { if (mEnabled) Click?.Invoke(this, EventArgs.Empty); }
    }
    public class AccordionControl : Panel, ISupportInitialize
    {
        public AccordionControl() { AutoScroll = true; }
        public AccordionControlElementCollection Elements { get; } = new AccordionControlElementCollection();
        public void BeginInit() { }
        public void EndInit() { }
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            var flow = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true };
            foreach (AccordionControlElement group in Elements)
            {
                var panel = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, Name = group.Name, Enabled = group.Enabled };
                panel.Controls.Add(new Label { Text = group.Text, Font = new Font(Font, FontStyle.Bold), AutoSize = true });
                foreach (AccordionControlElement item in group.Elements)
                {
                    var btn = new Button { Text = item.Text, Name = item.Name, Width = 170, Enabled = item.Enabled, TextAlign = ContentAlignment.MiddleLeft };
                    btn.Click += (s, e) => item.RaiseClick();
                    item.mControl = btn;
                    panel.Controls.Add(btn);
                }
                group.mControl = panel;
                flow.Controls.Add(panel);
            }
            Controls.Add(flow);
        }
    }
}
