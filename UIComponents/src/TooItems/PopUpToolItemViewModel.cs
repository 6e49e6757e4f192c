/*
 * A tool item that opens a submenu. Its children live in ToolItems, which starts empty and is
 * filled by the owner.
 */
using System.Collections.ObjectModel;

namespace Com.Torsatra.ServiceManager.UIComponents.BaseUIC.TooItems
{
    public class PopUpToolItemViewModel : ToolItem
    {
        public PopUpToolItemViewModel(string name) : base(name)
        {
            ToolItems = new ObservableCollection<BaseToolItemViewModel>();
        }

        public ObservableCollection<BaseToolItemViewModel> ToolItems { get; }
    }
}
