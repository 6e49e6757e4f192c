// Stand-in for DevExpress.Xpf.Editors: the list box editor and the combo box editor (one value, or the checked values).
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.Editors
{
    /// <summary>
    /// Adds nothing to the WPF ListBox, so it has none of the DevExpress editor members such as
    /// EditValue.
    /// </summary>
    public class ListBoxEdit : ListBox
    {
    }

    /// <summary>
    /// EditValue is the value of the chosen item; with CheckedComboBoxStyleSettings it is the list of
    /// checked values, and picking an item checks or unchecks it.
    /// </summary>
    public class ComboBoxEdit : ComboBox
    {
        public static readonly DependencyProperty EditValueProperty = DependencyProperty.Register(nameof(EditValue), typeof(object), typeof(ComboBoxEdit),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((ComboBoxEdit)d).ShowEditValue()));

        public ComboBoxEdit()
        {
            IsEditable = true;
            IsReadOnly = true;
        }

        public object EditValue
        {
            get { return GetValue(EditValueProperty); }
            set { SetValue(EditValueProperty, value); }
        }

        public string DisplayMember
        {
            get { return DisplayMemberPath; }
            set { DisplayMemberPath = value; }
        }

        public string ValueMember
        {
            get { return SelectedValuePath; }
            set { SelectedValuePath = value; }
        }

        public BaseEditStyleSettings StyleSettings { get; set; }

        private bool IsChecked => StyleSettings is CheckedComboBoxStyleSettings;

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            if (SelectedItem == null)
            {
                return;
            }

            var value = SelectedValue;
            if (IsChecked)
            {
                var values = CheckedValues();
                if (!values.Remove(value))
                {
                    values.Add(value);
                }

                SelectedItem = null;
                value = values;
            }

            EditValue = value;
        }

        protected override void OnItemsSourceChanged(IEnumerable oldValue, IEnumerable newValue)
        {
            base.OnItemsSourceChanged(oldValue, newValue);
            ShowEditValue();
        }

        private List<object> CheckedValues()
        {
            return (EditValue as IEnumerable)?.Cast<object>().ToList() ?? new List<object>();
        }

        private void ShowEditValue()
        {
            if (!IsChecked)
            {
                SelectedValue = EditValue;
                return;
            }

            var values = CheckedValues();
            Text = string.Join(", ", Items.Cast<object>().Where(item => values.Contains(Read(item, ValueMember))).Select(item => Read(item, DisplayMember)));
        }

        private static object Read(object item, string path)
        {
            return string.IsNullOrEmpty(path) ? item : item.GetType().GetProperty(path).GetValue(item);
        }
    }

    public class BaseEditStyleSettings
    {
    }

    public class CheckedComboBoxStyleSettings : BaseEditStyleSettings
    {
    }
}
