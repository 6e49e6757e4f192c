/*
 * Picks a data template for a tool item by the item's runtime type. There is one settable template
 * for each kind of item.
 */
using System.Windows;
using System.Windows.Controls;

namespace Com.Torsatra.ServiceManager.UIComponents.BaseUIC.TooItems
{
    public class ToolItemTemplateSelector : DataTemplateSelector
    {
        public DataTemplate ItemTemplate { get; set; }
        public DataTemplate SubItemTemplate { get; set; }
        public DataTemplate SeparatorItemTemplate { get; set; }
        public DataTemplate OptionCheckItemTemplate { get; set; }
        public DataTemplate CheckItemTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // Derived types must come before their bases. OptionCheckToolItemViewModel derives
            // from CheckToolItemViewModel, which derives from ActionToolItemViewModel, so an
            // option item gets OptionCheckItemTemplate. The compiler rejects a base case placed
            // above a derived one.
            switch (item)
            {
                case SeparatorToolItemViewModel _:
                    return SeparatorItemTemplate;
                case PopUpToolItemViewModel _:
                    return SubItemTemplate;
                case OptionCheckToolItemViewModel _:
                    return OptionCheckItemTemplate;
                case CheckToolItemViewModel _:
                    return CheckItemTemplate;
                case ActionToolItemViewModel _:
                    return ItemTemplate;
                default:
                    // Any other item falls back to the WPF default selector, which returns null.
                    return base.SelectTemplate(item, container);
            }
        }
    }
}
