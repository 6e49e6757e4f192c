// Stand-in for DevExpress.XtraBars: bars of items, drawn here through WinForms menu strip items.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public enum BarItemVisibility { Always, Never }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : System.EventArgs
    {
        public ItemClickEventArgs(BarItem item)
        {
            Item = item;
        }

        public BarItem Item { get; }
    }

    public class BarItem : Component
    {
        private bool enabled = true;

        private BarItemVisibility visibility;

        public BarItem()
        {
            Item.Click += (sender, e) => ItemClick?.Invoke(this, new ItemClickEventArgs(this));
        }

        public event ItemClickEventHandler ItemClick;

        public string Caption
        {
            get => Item.Text;
            set => Item.Text = value;
        }

        public bool Enabled
        {
            get => enabled;
            set => Item.Enabled = enabled = value;
        }

        public BarItemVisibility Visibility
        {
            get => visibility;
            set
            {
                visibility = value;
                Item.Available = value == BarItemVisibility.Always;
            }
        }

        internal ToolStripMenuItem Item { get; } = new ToolStripMenuItem();
    }

    public class BarButtonItem : BarItem
    {
    }

    public class BarCheckItem : BarItem
    {
        public bool Checked
        {
            get => Item.Checked;
            set => Item.Checked = value;
        }
    }

    /// <summary>
    /// Item opening a list of items; beginGroup puts a separator before the item.
    /// </summary>
    public class BarSubItem : BarItem
    {
        public void AddItem(BarItem item, bool beginGroup = false)
        {
            Add(Item.DropDownItems, item, beginGroup);
        }

        public void ClearLinks()
        {
            Item.DropDownItems.Clear();
        }

        internal static void Add(ToolStripItemCollection items, BarItem item, bool beginGroup)
        {
            if (beginGroup)
            {
                items.Add(new ToolStripSeparator());
            }

            items.Add(item.Item);
        }
    }

    /// <summary>
    /// A bar docked at the top of its form, such as the main menu.
    /// </summary>
    public class Bar : Component
    {
        private readonly MenuStrip strip = new MenuStrip();

        public Bar(Form form)
        {
            form.MainMenuStrip = strip;
            form.Controls.Add(strip);
        }

        public void AddItem(BarItem item, bool beginGroup = false)
        {
            BarSubItem.Add(strip.Items, item, beginGroup);
        }

        public void ClearLinks()
        {
            strip.Items.Clear();
        }
    }

    /// <summary>
    /// The bar manager of a form, which its bars belong to.
    /// </summary>
    public class BarManager : Component
    {
        public Control Form { get; set; }
    }
}
