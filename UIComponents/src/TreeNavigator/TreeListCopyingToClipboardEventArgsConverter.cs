/*
 * Cancels the tree list's own clipboard copy and returns the data row under the first copied row
 * handle as the command parameter.
 */
using System.Linq;
using System.Windows;
using DevExpress.Mvvm.UI;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.TreeList;

namespace Com.Torsatra.ServiceManager.UIComponents.BaseUIC.TreeNavigator
{
    public class TreeListCopyingToClipboardEventArgsConverter : EventArgsConverterBase<TreeListCopyingToClipboardEventArgs>
    {
        protected override object Convert(object sender, TreeListCopyingToClipboardEventArgs args)
        {
            ((RoutedEventArgs)args).Handled = true;
            var treeListControl = (TreeListControl)sender;
            // When several rows are copied, only the first handle is used. An empty RowHandles
            // makes First throw.
            var firstRowHandle = args.RowHandles.First();
            return treeListControl.GetRow(firstRowHandle);
        }
    }
}
