using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors;

namespace Com.Torsatra.ServiceManager.Reports.Common.GUI
{
    /// <summary>
    /// Fills a combo with keyed items (ComboDictionaryItem) and reads or sets its choice by key.
    /// </summary>
    public static class ComboHelper
    {
        public static void AddComboDictionaryItems<T>(IDictionary<T, string> items, ComboBoxEdit comboBox)
        {
            comboBox.Properties.Items.Clear();
            comboBox.Properties.Items.AddRange(items.Select(pair => (object)new ComboDictionaryItem<T>(pair.Key, pair.Value)).ToArray());
        }

        public static void AddComboDictionaryItems<T>(IDictionary<T, string> items, T selectedKey, ComboBoxEdit comboBox)
        {
            AddComboDictionaryItems(items, comboBox);
            SelectItemByKey(selectedKey, comboBox);
        }

        /// <summary>
        /// The key of the chosen item; the default without one.
        /// </summary>
        public static T GetSelectedKey<T>(ComboBoxEdit comboBox)
        {
            return comboBox.SelectedItem is ComboDictionaryItem<T> item ? item.Key : default;
        }

        /// <summary>
        /// Chooses the item of the key; none when no item has it.
        /// </summary>
        public static void SelectItemByKey<T>(T key, ComboBoxEdit comboBox)
        {
            comboBox.EditValue = comboBox.Properties.Items.OfType<ComboDictionaryItem<T>>().FirstOrDefault(item => Equals(item.Key, key));
        }
    }
}
