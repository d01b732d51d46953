// Stand-in for the DevExpress WinForms library (part: DevExpress.XtraBars).
// A bar's visible items show as check buttons (CheckBox with Appearance.Button) in its StandaloneBarDockControl,
// in LinksPersistInfo order; a click on one, or PerformClick, raises ItemClick.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars
{
    public enum BarItemVisibility
    {
        Always,
        Never
    }

    public enum BarButtonStyle
    {
        Default,
        Check
    }

    public enum BarDockStyle
    {
        None,
        Standalone
    }

    public enum BarItemCaptionAlignment
    {
        Top,
        Left
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : EventArgs
    {
        private readonly BarItem m_Item;

        public ItemClickEventArgs(BarItem item)
        {
            m_Item = item;
        }

        public BarItem Item
        {
            get { return m_Item; }
        }
    }

    public class LinkPersistInfo
    {
        private readonly BarItem m_Item;

        public LinkPersistInfo(BarItem item)
        {
            m_Item = item;
        }

        internal BarItem Item
        {
            get { return m_Item; }
        }
    }

    public class BarItem
    {
        private string m_Caption;
        private bool m_Enabled = true;
        private BarItemVisibility m_Visibility;
        private SuperToolTip m_SuperTip;
        private CheckBox m_Button;

        public event ItemClickEventHandler ItemClick;

        public string Caption
        {
            get { return m_Caption; }
            set { m_Caption = value; UpdateButton(); }
        }

        public bool Enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; UpdateButton(); }
        }

        public BarItemVisibility Visibility
        {
            get { return m_Visibility; }
            set { m_Visibility = value; UpdateButton(); }
        }

        public SuperToolTip SuperTip
        {
            get { return m_SuperTip; }
            set { m_SuperTip = value; UpdateButton(); }
        }

        public int Id { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// The bar that shows this item.
        /// </summary>
        internal Bar Bar { get; set; }

        internal CheckBox Button
        {
            get
            {
                if (m_Button == null)
                {
                    m_Button = new CheckBox();
                    m_Button.Appearance = Appearance.Button;
                    m_Button.AutoCheck = false;
                    m_Button.Click += delegate { OnClick(); };
                    UpdateButton();
                }
                return m_Button;
            }
        }

        public void PerformClick()
        {
            OnClick();
        }

        internal virtual void OnClick()
        {
            if (ItemClick != null)
            {
                ItemClick(this, new ItemClickEventArgs(this));
            }
        }

        /// <summary>
        /// Shows the item's state on its button, once the button is made.
        /// </summary>
        internal void UpdateButton()
        {
            if (m_Button == null)
            {
                return;
            }
            UpdateButton(m_Button);
            if (m_Button.Parent != null)
            {
                m_Button.Parent.PerformLayout();
            }
        }

        internal virtual void UpdateButton(CheckBox button)
        {
            button.Text = m_Caption;
            button.Enabled = m_Enabled;
            button.Visible = m_Visibility != BarItemVisibility.Never;
            ToolTipController.Bind(button, null, null, m_SuperTip);
        }
    }

    public class BarLargeButtonItem : BarItem
    {
        private bool m_Down;
        private BarItemCaptionAlignment m_CaptionAlignment;

        public BarButtonStyle ButtonStyle { get; set; }

        public int GroupIndex { get; set; }

        public Size MinSize { get; set; }

        public BarItemCaptionAlignment CaptionAlignment
        {
            get { return m_CaptionAlignment; }
            set { m_CaptionAlignment = value; UpdateButton(); }
        }

        /// <summary>
        /// Pressed state; pressing an item raises the other items of its GroupIndex on the same bar.
        /// </summary>
        public bool Down
        {
            get { return m_Down; }
            set
            {
                m_Down = value;
                if (value && GroupIndex != 0 && Bar != null)
                {
                    foreach (LinkPersistInfo link in Bar.LinksPersistInfo)
                    {
                        BarLargeButtonItem other = link.Item as BarLargeButtonItem;
                        if (other != null && other != this && other.GroupIndex == GroupIndex && other.Down)
                        {
                            other.Down = false;
                        }
                    }
                }
                UpdateButton();
            }
        }

        /// <summary>
        /// A check item is pressed before ItemClick is raised: one of a group stays down, one without a group toggles.
        /// </summary>
        internal override void OnClick()
        {
            if (ButtonStyle == BarButtonStyle.Check)
            {
                Down = GroupIndex != 0 || !Down;
            }
            base.OnClick();
        }

        internal override void UpdateButton(CheckBox button)
        {
            button.Checked = m_Down;
            button.TextAlign = m_CaptionAlignment == BarItemCaptionAlignment.Left ? ContentAlignment.MiddleLeft : ContentAlignment.MiddleCenter;
            base.UpdateButton(button);
        }
    }

    /// <summary>
    /// None of these options changes the layout in this stub, which is always one row or one
    /// column; in DevExpress, MultiLine wraps a bar's items onto more rows and UseWholeRow
    /// stretches the bar across its whole row.
    /// </summary>
    public class BarOptions
    {
        public bool AllowQuickCustomization { get; set; }
        public bool DisableClose { get; set; }
        public bool DisableCustomization { get; set; }
        public bool DrawDragBorder { get; set; }
        public bool MultiLine { get; set; }
        public bool RotateWhenVertical { get; set; }
        public bool UseWholeRow { get; set; }
    }

    public class Bar
    {
        private readonly AppearanceObject m_Appearance = new AppearanceObject();
        private readonly List<LinkPersistInfo> m_LinksPersistInfo = new List<LinkPersistInfo>();
        private readonly BarOptions m_OptionsBar = new BarOptions();

        /// <summary>
        /// Kept only: in this stub the item buttons take the dock control's font and colours,
        /// whereas DevExpress paints a bar's items with this appearance.
        /// </summary>
        public AppearanceObject Appearance
        {
            get { return m_Appearance; }
        }

        public List<LinkPersistInfo> LinksPersistInfo
        {
            get { return m_LinksPersistInfo; }
        }

        public BarOptions OptionsBar
        {
            get { return m_OptionsBar; }
        }

        public int BarItemVertIndent { get; set; }

        public string BarName { get; set; }

        public int DockCol { get; set; }

        public int DockRow { get; set; }

        public BarDockStyle DockStyle { get; set; }

        public StandaloneBarDockControl StandaloneBarDockControl { get; set; }

        public string Text { get; set; }

        /// <summary>
        /// Puts the linked items' buttons into the standalone dock control, in link order.
        /// </summary>
        internal void Build()
        {
            StandaloneBarDockControl dock = StandaloneBarDockControl;
            if (dock == null)
            {
                return;
            }
            dock.SuspendLayout();
            dock.Controls.Clear();
            dock.Bar = this;
            foreach (LinkPersistInfo link in m_LinksPersistInfo)
            {
                link.Item.Bar = this;
                dock.Controls.Add(link.Item.Button);
            }
            dock.ResumeLayout();
        }
    }

    public class BarDockControl : Control
    {
    }

    public class StandaloneBarDockControl : BarDockControl
    {
        private readonly AppearanceObject m_Appearance = new AppearanceObject();

        public AppearanceObject Appearance
        {
            get { return m_Appearance; }
        }

        public bool AutoSizeInLayoutControl { get; set; }

        public bool IsVertical { get; set; }

        internal Bar Bar { get; set; }

        /// <summary>
        /// Lays the visible buttons out in one column (IsVertical) or row, all of one size: the widest caption,
        /// at least the item's MinSize, with BarItemVertIndent above and below. An undocked control takes the
        /// size of its buttons.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (Bar == null)
            {
                return;
            }
            List<BarItem> shown = new List<BarItem>();
            Size cell = Size.Empty;
            foreach (LinkPersistInfo link in Bar.LinksPersistInfo)
            {
                BarItem item = link.Item;
                if (item.Visibility == BarItemVisibility.Never)
                {
                    continue;
                }
                shown.Add(item);
                BarLargeButtonItem large = item as BarLargeButtonItem;
                Size min = large == null ? Size.Empty : large.MinSize;
                Size text = TextRenderer.MeasureText(item.Caption ?? String.Empty, Font);
                // Every button gets this one cell size, from the widest caption plus 16 and the
                // tallest caption plus the indents; DevExpress sizes each item link by its own
                // content instead.
                cell.Width = Math.Max(cell.Width, Math.Max(min.Width, text.Width + 16));
                cell.Height = Math.Max(cell.Height, Math.Max(min.Height, text.Height + 2 * Bar.BarItemVertIndent));
            }
            for (int i = 0; i < shown.Count; i++)
            {
                Point location = IsVertical ? new Point(0, i * cell.Height) : new Point(i * cell.Width, 0);
                shown[i].Button.Bounds = new Rectangle(location, cell);
            }
            if (Dock == DockStyle.None)
            {
                Size = IsVertical ? new Size(cell.Width, cell.Height * shown.Count) : new Size(cell.Width * shown.Count, cell.Height);
            }
        }
    }

    public class BarManager : Component, ISupportInitialize
    {
        private readonly List<Bar> m_Bars = new List<Bar>();
        private readonly List<BarDockControl> m_DockControls = new List<BarDockControl>();
        private readonly List<BarItem> m_Items = new List<BarItem>();

        public BarManager(IContainer container)
        {
            container.Add(this);
        }

        public List<Bar> Bars
        {
            get { return m_Bars; }
        }

        public List<BarDockControl> DockControls
        {
            get { return m_DockControls; }
        }

        public List<BarItem> Items
        {
            get { return m_Items; }
        }

        public bool AllowCustomization { get; set; }

        public bool AllowMoveBarOnToolbar { get; set; }

        public bool AllowQuickCustomization { get; set; }

        public Control Form { get; set; }

        public Bar MainMenu { get; set; }

        public int MaxItemId { get; set; }

        void ISupportInitialize.BeginInit()
        {
        }

        /// <summary>
        /// The designer's settings are all made: each bar shows its items.
        /// </summary>
        void ISupportInitialize.EndInit()
        {
            foreach (Bar bar in m_Bars)
            {
                bar.Build();
            }
        }
    }
}
