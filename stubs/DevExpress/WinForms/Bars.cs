// Stand-in for DevExpress WinForms controls: the bar manager, its tool and status bars and their
// items (DevExpress.XtraBars), shown as System.Windows.Forms tool strips.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public enum BarLinkUserDefines
    {
        None,
        PaintStyle
    }

    public enum BarItemPaintStyle
    {
        Standard,
        CaptionGlyph
    }

    public enum BarCanDockStyle
    {
        All,
        Bottom
    }

    public enum BarDockStyle
    {
        None,
        Top,
        Bottom
    }

    public enum CheckBoxVisibility
    {
        None,
        BeforeText
    }

    public enum BarItemVisibility
    {
        Always,
        Never
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item)
        {
            Item = item;
        }

        public BarItem Item { get; private set; }
    }

    public class ImageUriInfo
    {
        public string Uri { get; set; }
    }

    /// <summary>
    /// Places an item on a bar or in a sub menu, optionally after a separator (beginGroup).
    /// </summary>
    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item)
            : this(item, false)
        {
        }

        public LinkPersistInfo(BarItem item, bool beginGroup)
        {
            Item = item;
            BeginGroup = beginGroup;
        }

        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, BarItemPaintStyle paintStyle)
            : this(item, false)
        {
            PaintStyle = paintStyle;
        }

        /// <summary>
        /// Only item, beginGroup and paintStyle are kept. userDefine, keyTip, mostRecentlyUsed,
        /// visible, width and image are ignored, whereas DevExpress applies them to the link.
        /// </summary>
        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, string keyTip, bool beginGroup, bool mostRecentlyUsed, bool visible, int width, Image image, BarItemPaintStyle paintStyle)
            : this(item, beginGroup)
        {
            PaintStyle = paintStyle;
        }

        public BarItem Item { get; private set; }
        public bool BeginGroup { get; private set; }
        public BarItemPaintStyle PaintStyle { get; private set; }

        internal static void AddLinks(ToolStripItemCollection items, List<LinkPersistInfo> links, bool inMenu)
        {
            foreach (LinkPersistInfo link in links)
            {
                if (link.BeginGroup && items.Count > 0) items.Add(new ToolStripSeparator());
                items.Add(link.Item.CreateLink(link, inMenu));
            }
        }
    }

    public class BarOptions
    {
        public bool AllowQuickCustomization { get; set; } = true;
        public bool DrawDragBorder { get; set; } = true;
        public bool UseWholeRow { get; set; }
    }

    public class Bar
    {
        public string BarName { get; set; }
        public BarCanDockStyle CanDockStyle { get; set; }
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarDockStyle DockStyle { get; set; } = BarDockStyle.Top;
        public List<LinkPersistInfo> LinksPersistInfo { get; } = new List<LinkPersistInfo>();
        public BarOptions OptionsBar { get; } = new BarOptions();
        public string Text { get; set; }

        internal ToolStrip CreateToolStrip()
        {
            ToolStrip strip = new ToolStrip();
            strip.Dock = System.Windows.Forms.DockStyle.Fill;
            // The grip is always hidden and OptionsBar is never read, so bars cannot be dragged
            // here as they can with the DevExpress drag border.
            strip.GripStyle = ToolStripGripStyle.Hidden;
            strip.Text = Text;
            XtraBars.LinkPersistInfo.AddLinks(strip.Items, LinksPersistInfo, false);
            return strip;
        }
    }

    /// <summary>
    /// The strip of the form's edge (top, bottom, left or right) that shows the bars docked there.
    /// </summary>
    public class BarDockControl : Panel
    {
    }

    /// <summary>
    /// Shows each bar as a tool strip in the dock control of its edge once initialisation ends.
    /// </summary>
    public class BarManager : Component, ISupportInitialize
    {
        private bool barsShown;

        public BarManager()
        {
        }

        public BarManager(IContainer container)
        {
            container.Add(this);
        }

        public List<Bar> Bars { get; } = new List<Bar>();
        public List<BarDockControl> DockControls { get; } = new List<BarDockControl>();
        public Control Form { get; set; }
        public List<BarItem> Items { get; } = new List<BarItem>();
        public int MaxItemId { get; set; }
        public List<RepositoryItem> RepositoryItems { get; } = new List<RepositoryItem>();
        public Bar StatusBar { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            // BeginInit does nothing, and the bars are built only by the first EndInit. Bars or
            // links added after that never appear here, whereas DevExpress keeps the shown bars in
            // step with its collections.
            if (barsShown) return;
            barsShown = true;
            foreach (Bar bar in Bars)
            {
                // BarDockStyle.None docks the bar at the top here, whereas DevExpress leaves such
                // a bar floating; CanDockStyle is not read.
                DockStyle edge = bar.DockStyle == BarDockStyle.Bottom ? DockStyle.Bottom : DockStyle.Top;
                BarDockControl dockControl = DockControls.Find(d => d.Dock == edge);
                // All bars of one edge go into that edge's dock control with Dock Fill, so DockRow
                // and DockCol are ignored, unlike DevExpress, which lays bars out by them.
                if (dockControl != null) dockControl.Controls.Add(bar.CreateToolStrip());
            }
        }
    }

    public class PopupMenu : Component, ISupportInitialize
    {
        public PopupMenu()
        {
        }

        public PopupMenu(IContainer container)
        {
            container.Add(this);
        }

        public BarManager Manager { get; set; }
        public string Name { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>
    /// A command shown by one tool strip item per place it is linked to; property changes reach
    /// every shown item.
    /// </summary>
    public abstract class BarItem : Component
    {
        private readonly List<ToolStripItem> links = new List<ToolStripItem>();
        private string caption = "";
        private Image glyph;
        private BarItemVisibility visibility;

        public event ItemClickEventHandler ItemClick;

        public int Id { get; set; }
        public string Name { get; set; }
        public Image LargeGlyph { get; set; }
        public ImageUriInfo ImageUri { get; } = new ImageUriInfo();

        public string Caption
        {
            get { return caption; }
            set { caption = value ?? ""; UpdateLinks(); }
        }

        public Image Glyph
        {
            get { return glyph; }
            set { glyph = value; UpdateLinks(); }
        }

        public BarItemVisibility Visibility
        {
            get { return visibility; }
            set { visibility = value; UpdateLinks(); }
        }

        protected IEnumerable<ToolStripItem> Links
        {
            get { return links; }
        }

        internal ToolStripItem CreateLink(LinkPersistInfo info, bool inMenu)
        {
            ToolStripItem link = CreateToolStripItem(inMenu);
            link.Tag = info;
            links.Add(link);
            UpdateLink(link);
            return link;
        }

        protected abstract ToolStripItem CreateToolStripItem(bool inMenu);

        protected virtual void UpdateLink(ToolStripItem link)
        {
            link.Available = visibility == BarItemVisibility.Always;
            link.Text = caption;
            link.Image = glyph;
            LinkPersistInfo info = link.Tag as LinkPersistInfo;
            bool showCaption = glyph == null || (info != null && info.PaintStyle == BarItemPaintStyle.CaptionGlyph);
            link.DisplayStyle = showCaption ? ToolStripItemDisplayStyle.ImageAndText : ToolStripItemDisplayStyle.Image;
        }

        protected void UpdateLinks()
        {
            foreach (ToolStripItem link in links)
            {
                UpdateLink(link);
            }
        }

        protected virtual void OnItemClick()
        {
            if (ItemClick != null) ItemClick(this, new ItemClickEventArgs(this));
        }
    }

    public class BarButtonItem : BarItem
    {
        protected override ToolStripItem CreateToolStripItem(bool inMenu)
        {
            ToolStripItem link = inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
            link.Click += delegate { OnItemClick(); };
            return link;
        }
    }

    /// <summary>
    /// A toggle: a click flips Checked (raising CheckedChanged) before ItemClick is raised.
    /// </summary>
    public class BarCheckItem : BarItem
    {
        private bool isChecked;

        public event ItemClickEventHandler CheckedChanged;

        public CheckBoxVisibility CheckBoxVisibility { get; set; }

        public bool Checked
        {
            get { return isChecked; }
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                UpdateLinks();
                if (CheckedChanged != null) CheckedChanged(this, new ItemClickEventArgs(this));
            }
        }

        protected override ToolStripItem CreateToolStripItem(bool inMenu)
        {
            ToolStripItem link = inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
            link.Click += delegate
            {
                Checked = !Checked;
                OnItemClick();
            };
            return link;
        }

        protected override void UpdateLink(ToolStripItem link)
        {
            base.UpdateLink(link);
            ToolStripButton button = link as ToolStripButton;
            if (button != null) button.Checked = isChecked;
            ToolStripMenuItem menuItem = link as ToolStripMenuItem;
            if (menuItem != null) menuItem.Checked = isChecked;
        }
    }

    /// <summary>
    /// A drop-down listing its own links.
    /// </summary>
    public class BarSubItem : BarItem
    {
        public List<LinkPersistInfo> LinksPersistInfo { get; } = new List<LinkPersistInfo>();

        protected override ToolStripItem CreateToolStripItem(bool inMenu)
        {
            ToolStripDropDownItem link = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
            XtraBars.LinkPersistInfo.AddLinks(link.DropDownItems, LinksPersistInfo, true);
            return link;
        }
    }

    /// <summary>
    /// An editor on a bar. EditValueChanged is raised when the user edits the text; a value set in
    /// code is only shown.
    /// </summary>
    public class BarEditItem : BarItem
    {
        private object editValue;
        private bool updatingText;

        public event EventHandler EditValueChanged;

        public RepositoryItem Edit { get; set; }
        public int Width { get; set; }

        public object EditValue
        {
            get { return editValue; }
            // Unlike DevExpress, where setting EditValue in code also raises EditValueChanged,
            // this setter only refreshes the shown text.
            set { editValue = value; UpdateLinks(); }
        }

        /// <summary>
        /// The editor is always a text box, whatever repository item Edit holds, whereas DevExpress
        /// builds the editor from that repository item.
        /// </summary>
        protected override ToolStripItem CreateToolStripItem(bool inMenu)
        {
            ToolStripTextBox link = new ToolStripTextBox();
            link.TextChanged += delegate
            {
                if (updatingText) return;
                editValue = link.Text;
                if (EditValueChanged != null) EditValueChanged(this, EventArgs.Empty);
            };
            link.Click += delegate { OnItemClick(); };
            return link;
        }

        protected override void UpdateLink(ToolStripItem link)
        {
            link.Available = Visibility == BarItemVisibility.Always;
            link.Width = Width > 0 ? Width : 100;
            updatingText = true;
            link.Text = Convert.ToString(editValue);
            updatingText = false;
        }
    }

    public class BarStaticItem : BarItem
    {
        /// <summary>
        /// TextAlignment is stored but not applied to the label, unlike DevExpress.
        /// </summary>
        public StringAlignment TextAlignment { get; set; }

        protected override ToolStripItem CreateToolStripItem(bool inMenu)
        {
            return new ToolStripLabel();
        }
    }
}
