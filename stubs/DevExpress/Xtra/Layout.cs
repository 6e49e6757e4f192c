// Stand-in for DevExpress.XtraLayout: a panel that places each item's control at the item's place and closes up hidden items.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraLayout.Utils;
using Padding = DevExpress.XtraLayout.Utils.Padding;

namespace DevExpress.XtraLayout.Utils
{
    public enum LayoutVisibility { Always, Never }

    public struct Padding
    {
        public Padding(int left, int right, int top, int bottom)
        {
            Left = left;
            Right = right;
            Top = top;
            Bottom = bottom;
        }

        public int Left { get; }

        public int Right { get; }

        public int Top { get; }

        public int Bottom { get; }
    }
}

namespace DevExpress.XtraLayout
{
    public enum SizeConstraintsType { Default, Custom }

    public class OptionsCustomizationForm
    {
        public Rectangle DesignTimeCustomizationFormPositionAndSize { get; set; }
    }

    /// <summary>
    /// Items keep their designed Location and Size (limited by MaxSize); the rows that hidden items leave
    /// empty are closed up, and an item's visible Text is a label left of its control.
    /// </summary>
    public class LayoutControl : Panel, ISupportInitialize
    {
        private LayoutControlGroup root;
        private int lockCount;

        public LayoutControl()
        {
            AutoScroll = true;
        }

        public OptionsCustomizationForm OptionsCustomizationForm { get; } = new OptionsCustomizationForm();

        public LayoutControlGroup Root
        {
            get { return root; }
            set { root = value; Arrange(); }
        }

        public void BeginUpdate()
        {
            lockCount++;
        }

        public void EndUpdate()
        {
            lockCount = Math.Max(0, lockCount - 1);
            Arrange();
        }

        public void BeginInit()
        {
            BeginUpdate();
        }

        public void EndInit()
        {
            EndUpdate();
        }

        internal void Arrange()
        {
            if (lockCount > 0 || root == null)
            {
                return;
            }
            // Only items placed directly in Root are laid out; items inside a nested
            // LayoutControlGroup are never placed. DevExpress also arranges nested groups.
            var items = root.Items.OfType<LayoutControlItem>().ToList();
            var shown = items.Where(item => item.Visibility == LayoutVisibility.Always).ToList();
            foreach (var item in items)
            {
                item.Arrange(this, shown.Contains(item) ? Gap(shown, item.Location.Y) : -1);
            }
        }

        private static int Gap(List<LayoutControlItem> shown, int y)
        {
            int gap = 0, reach = 0;
            foreach (var item in shown.Where(item => item.Location.Y < y).OrderBy(item => item.Location.Y))
            {
                gap += Math.Max(0, item.Location.Y - reach);
                reach = Math.Max(reach, item.Location.Y + item.Size.Height);
            }
            return gap + Math.Max(0, y - reach);
        }
    }

    public class BaseLayoutItem : ISupportInitialize
    {
        private LayoutVisibility visibility;

        internal LayoutControl Owner { get; set; }

        public string Name { get; set; }

        public string CustomizationFormText { get; set; }

        public Point Location { get; set; }

        public Size Size { get; set; }

        /// <summary>
        /// MinSize and SizeConstraintsType are never read in this stub, which applies only MaxSize.
        /// DevExpress enforces MinSize when SizeConstraintsType is Custom.
        /// </summary>
        public Size MinSize { get; set; }

        public Size MaxSize { get; set; }

        public Padding Padding { get; set; } = new Padding(2, 2, 2, 2);

        public SizeConstraintsType SizeConstraintsType { get; set; }

        public string Text { get; set; }

        public Size TextSize { get; set; }

        public bool TextVisible { get; set; } = true;

        public LayoutVisibility Visibility
        {
            get { return visibility; }
            set
            {
                visibility = value;
                Owner?.Arrange();
            }
        }

        public void BeginInit() { }

        public void EndInit() { }
    }

    public class LayoutControlGroup : BaseLayoutItem
    {
        public DefaultBoolean EnableIndentsWithoutBorders { get; set; }

        public bool GroupBordersVisible { get; set; }

        public List<BaseLayoutItem> Items { get; } = new List<BaseLayoutItem>();
    }

    public class LayoutControlItem : BaseLayoutItem
    {
        private Label label;

        public Control Control { get; set; }

        public ContentAlignment ControlAlignment { get; set; }

        internal void Arrange(LayoutControl owner, int gap)
        {
            Owner = owner;
            bool shown = gap >= 0;
            bool hasText = TextVisible && !string.IsNullOrEmpty(Text) && TextSize.Width > 0;
            if (hasText && label == null)
            {
                label = new Label { AutoSize = false, TextAlign = ContentAlignment.MiddleLeft };
                owner.Controls.Add(label);
            }
            if (label != null)
            {
                label.Visible = shown && hasText;
            }
            if (Control != null)
            {
                Control.Visible = shown;
            }
            if (!shown)
            {
                return;
            }
            int width = MaxSize.Width > 0 ? Math.Min(Size.Width, MaxSize.Width) : Size.Width;
            int height = MaxSize.Height > 0 ? Math.Min(Size.Height, MaxSize.Height) : Size.Height;
            var bounds = new Rectangle(Location.X + Padding.Left, Location.Y - gap + Padding.Top,
                width - Padding.Left - Padding.Right, height - Padding.Top - Padding.Bottom);
            bounds.Offset(owner.AutoScrollPosition);
            if (hasText)
            {
                label.Text = Text;
                label.Bounds = new Rectangle(bounds.X, bounds.Y, TextSize.Width, bounds.Height);
                bounds.X += TextSize.Width + 4;
                bounds.Width -= TextSize.Width + 4;
            }
            if (Control != null)
            {
                Control.Bounds = bounds;
            }
        }
    }
}
