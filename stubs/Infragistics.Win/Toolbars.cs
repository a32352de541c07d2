// Stand-in for Infragistics.Win.UltraWinToolbars (outside library, not in this repo), written from its callers in
// src/. The manager keeps its root tools and toolbars; a toolbar tool shares the SharedProps of the root tool with
// the same key. Each dock area is a ToolStrip: the Top one shows every toolbar's visible tools as buttons (and the
// rest stay hidden), is brought up to date whenever tools, toolbars or shared props change, and a click raises the
// manager's ToolClick with the clicked tool.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
    public enum DockedPosition { Top = 1, Bottom, Left, Right }

    public enum ToolbarStyle { Office2003 }

    public enum ToolDisplayStyle { ImageAndText, ImageAndTextOnRightOverflowOnly, ImageOnlyOnToolbars }

    public delegate void ToolClickEventHandler(object sender, ToolClickEventArgs e);

    public class ToolClickEventArgs : EventArgs
    {
        public ToolClickEventArgs(ToolBase tool) { Tool = tool; }

        public ToolBase Tool { get; private set; }
    }

    public class UltraToolbarsManager : Component, ISupportInitialize
    {
        internal readonly List<UltraToolbarsDockArea> Areas = new List<UltraToolbarsDockArea>();
        ImageList imageListSmall;

        public UltraToolbarsManager(IContainer container)
        {
            container.Add(this);
            Toolbars = new ItemList<UltraToolbar>(b => { b.Manager = this; Sync(); });
            Tools = new ToolsCollection(() => this);
        }

        public event ToolClickEventHandler ToolClick;

        public int DesignerFlags { get; set; }
        public Control DockWithinContainer { get; set; }
        public ImageList ImageListLarge { get; set; }
        public ImageList ImageListSmall { get { return imageListSmall; } set { imageListSmall = value; Sync(); } }
        public bool MdiMergeable { get; set; }
        public int ShowFullMenusDelay { get; set; }
        public ToolbarStyle Style { get; set; }
        public ItemList<UltraToolbar> Toolbars { get; private set; }
        public ToolsCollection Tools { get; private set; }

        void ISupportInitialize.BeginInit() { }

        void ISupportInitialize.EndInit() { Sync(); }

        internal void Sync()
        {
            foreach (UltraToolbarsDockArea area in Areas) area.Sync();
        }

        internal void OnToolClick(ToolBase tool)
        {
            if (ToolClick != null) ToolClick(this, new ToolClickEventArgs(tool));
        }
    }

    public class ToolsCollection : ItemList<ToolBase>
    {
        internal readonly Func<UltraToolbarsManager> Manager;

        internal ToolsCollection(Func<UltraToolbarsManager> manager)
            : base(t => { UltraToolbarsManager m = manager(); if (m != null) m.Sync(); })
        {
            Manager = manager;
        }

        protected override void InsertItem(int index, ToolBase item)
        {
            item.Parent = this;
            base.InsertItem(index, item);
        }

        public ToolBase this[string key]
        {
            get
            {
                foreach (ToolBase tool in this) if (tool.Key == key) return tool;
                throw new KeyNotFoundException(key);
            }
        }

        public bool Exists(string key)
        {
            foreach (ToolBase tool in this) if (tool.Key == key) return true;
            return false;
        }
    }

    public abstract class ToolBase
    {
        readonly SharedProps sharedProps;
        internal ToolsCollection Parent;
        internal ToolStripButton Item;
        internal ToolStripSeparator Separator;

        protected ToolBase(string key)
        {
            Key = key;
            sharedProps = new SharedProps(this);
            InstanceProps = new InstanceProps();
        }

        public string Key { get; private set; }
        public object Tag { get; set; }
        public InstanceProps InstanceProps { get; private set; }

        public SharedProps SharedProps
        {
            get
            {
                UltraToolbarsManager m = Manager;
                if (m == null || !m.Tools.Exists(Key)) return sharedProps;
                ToolBase root = m.Tools[Key];
                return root == this ? sharedProps : root.sharedProps;
            }
        }

        internal UltraToolbarsManager Manager { get { return Parent == null ? null : Parent.Manager(); } }

        internal void Changed()
        {
            UltraToolbarsManager m = Manager;
            if (m != null) m.Sync();
        }
    }

    public class ButtonTool : ToolBase
    {
        public ButtonTool(string key) : base(key) { }
    }

    /// <summary>
    /// Shown on the toolbar as a plain button whose click raises ToolClick, and its own Tools are
    /// never shown here, whereas Infragistics opens them as a drop-down menu.
    /// </summary>
    public class PopupMenuTool : ToolBase
    {
        public PopupMenuTool(string key) : base(key) { Tools = new ToolsCollection(() => Manager); }

        public ToolsCollection Tools { get; private set; }
    }

    public class SharedProps
    {
        readonly ToolBase tool;
        string caption, toolTipText;
        bool visible = true, enabled = true;

        internal SharedProps(ToolBase tool)
        {
            this.tool = tool;
            AppearancesSmall = new AppearancesSmall();
        }

        public string Caption { get { return caption; } set { caption = value; tool.Changed(); } }
        public string ToolTipText { get { return toolTipText; } set { toolTipText = value; tool.Changed(); } }
        public bool Visible { get { return visible; } set { visible = value; tool.Changed(); } }
        public bool Enabled { get { return enabled; } set { enabled = value; tool.Changed(); } }
        public string CustomizerCaption { get; set; }
        public string CustomizerDescription { get; set; }
        /// <summary>
        /// Stored but ignored: this stub always shows the caption and the image, while Infragistics
        /// can show only the image, as ImageOnlyOnToolbars asks.
        /// </summary>
        public ToolDisplayStyle DisplayStyle { get; set; }
        public object Tag { get; set; }
        public AppearancesSmall AppearancesSmall { get; private set; }
    }

    public class AppearancesSmall
    {
        public Appearance Appearance { get; set; }
    }

    public class InstanceProps
    {
        public bool IsFirstInGroup { get; set; }
    }

    public class UltraToolbar
    {
        internal UltraToolbarsManager Manager;

        /// <summary>
        /// The key argument is dropped in this stub, unlike Infragistics, where it becomes the
        /// toolbar's Key.
        /// </summary>
        public UltraToolbar(string key)
        {
            Settings = new ToolbarSettings();
            Tools = new ToolsCollection(() => Manager);
        }

        public int DockedColumn { get; set; }
        public int DockedRow { get; set; }
        public string Text { get; set; }
        public ToolbarSettings Settings { get; private set; }
        public ToolsCollection Tools { get; private set; }
    }

    /// <summary>
    /// None of these settings is acted on in this stub; in Infragistics they govern where a toolbar
    /// may dock, whether it may float or be hidden, and where captions sit.
    /// </summary>
    public class ToolbarSettings
    {
        public DefaultableBoolean AllowCustomize { get; set; }
        public DefaultableBoolean AllowDockBottom { get; set; }
        public DefaultableBoolean AllowDockLeft { get; set; }
        public DefaultableBoolean AllowDockRight { get; set; }
        public DefaultableBoolean AllowDockTop { get; set; }
        public DefaultableBoolean AllowFloating { get; set; }
        public DefaultableBoolean AllowHiding { get; set; }
        public TextPlacement CaptionPlacement { get; set; }
        public ToolDisplayStyle ToolDisplayStyle { get; set; }
    }

    public class UltraToolbarsDockArea : ToolStrip
    {
        UltraToolbarsManager manager;
        DockedPosition position;

        public UltraToolbarsDockArea()
        {
            GripStyle = ToolStripGripStyle.Hidden;
            Visible = false;
        }

        public DockedPosition DockedPosition
        {
            get { return position; }
            set { position = value; Dock = (DockStyle)value; }
        }

        public UltraToolbarsManager ToolbarsManager
        {
            get { return manager; }
            set { manager = value; manager.Areas.Add(this); Sync(); }
        }

        internal void Sync()
        {
            bool any = false;
            // Only the Top dock area is filled; areas docked Bottom, Left or Right stay hidden
            // here, whereas Infragistics shows toolbars docked at any side.
            if (position == DockedPosition.Top)
                foreach (UltraToolbar bar in manager.Toolbars)
                    foreach (ToolBase tool in bar.Tools)
                    {
                        if (tool.Item == null)
                        {
                            ToolBase clicked = tool;
                            tool.Separator = new ToolStripSeparator();
                            tool.Item = new ToolStripButton();
                            tool.Item.Click += (s, e) => manager.OnToolClick(clicked);
                            Items.Add(tool.Separator);
                            Items.Add(tool.Item);
                        }
                        SharedProps p = tool.SharedProps;
                        object image = p.AppearancesSmall.Appearance == null ? null : p.AppearancesSmall.Appearance.Image;
                        ImageList list = manager.ImageListSmall;
                        tool.Item.Text = p.Caption ?? tool.Key;
                        tool.Item.ToolTipText = p.ToolTipText;
                        tool.Item.Enabled = p.Enabled;
                        tool.Item.Image = image is int && list != null && (int)image < list.Images.Count ? list.Images[(int)image] : image as Image;
                        tool.Item.Visible = p.Visible;
                        tool.Separator.Visible = p.Visible && any && tool.InstanceProps.IsFirstInGroup;
                        any |= p.Visible;
                    }
            Visible = any;
        }
    }
}
