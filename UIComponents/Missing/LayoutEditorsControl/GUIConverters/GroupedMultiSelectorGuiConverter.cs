using System.Windows.Forms;
using Com.Torsatra.ServiceManager.ReportsBase.Selectors;
using Com.Torsatra.ServiceManager.UIComponents.UserGUI.GroupedCheckedListBoxControl;

namespace Com.Torsatra.ServiceManager.UIComponents.BaseUIC.LayoutEditorsControl.GUIConverters
{
    /// <summary>
    /// Editor of a filter property whose value is a grouped multi selector: the editor checks the
    /// selected items, and reading the value gives the selector the checked ones.
    /// </summary>
    public class GroupedMultiSelectorGuiConverter
    {
        protected readonly GroupedCheckedListBox checkedListBoxControl = new GroupedCheckedListBox();
        private IGroupedMultiSelector selector;

        public Control Editor => checkedListBoxControl;

        public object Value
        {
            get
            {
                if (selector != null)
                {
                    selector.SelectedItems = checkedListBoxControl.CheckedItems;
                }

                return selector;
            }

            set
            {
                selector = (IGroupedMultiSelector)value;
                checkedListBoxControl.SetItems(selector?.Dictionary, selector?.SelectedItems);
            }
        }
    }
}
