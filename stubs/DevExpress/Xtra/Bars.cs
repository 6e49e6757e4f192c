// Stand-in for DevExpress.XtraBars: the state of toolbar items that tool item view models drive.
using System.ComponentModel;

namespace DevExpress.XtraBars
{
    public enum BarItemVisibility { Always, Never }

    public class BarItem : Component
    {
        public bool Enabled { get; set; } = true;

        public BarItemVisibility Visibility { get; set; }
    }

    public class BarCheckItem : BarItem
    {
        public bool Checked { get; set; }
    }
}
