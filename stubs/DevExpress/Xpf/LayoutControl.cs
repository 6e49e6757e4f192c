// Stand-in for DevExpress.Xpf.LayoutControl: layout groups that stack their children.
using System.Windows.Controls;

namespace DevExpress.Xpf.LayoutControl
{
    public class LayoutGroup : StackPanel
    {
    }

    public class LayoutControl : LayoutGroup
    {
    }
}
