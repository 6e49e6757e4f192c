// Stand-in for DevExpress.Xpf.Editors: the list box editor.
using System.Windows.Controls;

namespace DevExpress.Xpf.Editors
{
    public class ListBoxEdit : ListBox
    {
    }
}
