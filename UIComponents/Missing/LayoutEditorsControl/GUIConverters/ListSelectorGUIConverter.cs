using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Com.Torsatra.ServiceManager.ReportsBase.Selectors;

namespace Com.Torsatra.ServiceManager.UIComponents.BaseUIC.LayoutEditorsControl.GUIConverters
{
    /// <summary>
    /// Editor of a filter property whose value is a list selector: the editor checks the selected
    /// items, and reading the value gives the selector the checked ones.
    /// </summary>
    public class ListSelectorGUIConverter
    {
        private readonly CheckedListBox checkedListBox = new CheckedListBox { CheckOnClick = true, Height = 80 };
        private object value;

        public Control Editor => checkedListBox;

        public virtual object Value
        {
            get
            {
                if (value is IListSelector selector && checkedListBox.Items.Count > 0)
                {
                    selector.SelectKeys(checkedListBox.CheckedItems.Cast<KeyValuePair<object, string>>().Select(item => item.Key));
                }

                return value;
            }
            set
            {
                this.value = value;
                ShowItems();
            }
        }

        /// <summary>
        /// Shows the selector's items again, after they were loaded.
        /// </summary>
        public void ShowItems()
        {
            checkedListBox.Items.Clear();
            checkedListBox.DisplayMember = "Value";

            if (value is IListSelector selector)
            {
                foreach (var item in selector.GetItems())
                {
                    checkedListBox.Items.Add(item, selector.IsSelected(item.Key));
                }
            }
        }
    }

    /// <summary>
    /// An editor that loads its items from the server before it is shown; false when that failed.
    /// </summary>
    public interface IAsyncLoader
    {
        Task<bool> Load();
    }
}
