/*
 * Turns a bar item click into a bool that is true when the nearest UserControl ancestor of the
 * clicked item is a TreeNavigatorView. FindParentUserControl climbs the logical tree to find that
 * ancestor.
 */
using System.Windows;
using System.Windows.Controls;
using Com.Torsatra.ServiceManager.General;
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC.TreeNavigator;
using DevExpress.Mvvm.UI;
using DevExpress.Xpf.Bars;

namespace Com.Torsatra.ServiceManager.UIComponents.BaseUIC.TooItems
{
    public class ItemCallFromTreeNavigatorEventArgsConverter : EventArgsConverterBase<ItemClickEventArgs>
    {
        protected override object Convert(object sender, ItemClickEventArgs args)
        {
            UserControl parent = FindParentUserControl(args.Item);
            return parent is TreeNavigatorView;
        }

        private static UserControl FindParentUserControl(DependencyObject child)
        {
            while (true)
            {
                var parent = LogicalTreeHelper.GetParent(child);
                if (parent is PopupMenu menu)
                {
                    // From a popup menu the walk continues at the menu's Parent, or at its Owner
                    // when Parent is null, rather than stopping at the menu.
                    parent = menu.Parent ?? menu.Owner;
                }

                if (parent is UserControl control)
                {
                    return control;
                }

                // If the top of the tree is reached without finding a UserControl, the method
                // throws. An item outside any UserControl therefore cannot be converted.
                child = parent ?? throw new TorsatraException("Can't find parent control");
            }
        }
    }
}
