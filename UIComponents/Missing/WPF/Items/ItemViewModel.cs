namespace Com.Torsatra.ServiceManager.UIComponents.WPF.Items
{
    /// <summary>
    /// An item of a list the user picks from: its key, the text it shows, whether it can be
    /// changed and whether it can be picked.
    /// </summary>
    public class ItemViewModel<T> : BaseViewModel
    {
        public ItemViewModel(T key, string value, bool canEdit, bool canSelect)
        {
            Key = key;
            Value = value;
            CanEdit = canEdit;
            CanSelect = canSelect;
        }

        public T Key { get; }

        public string Value { get; }

        public bool CanEdit { get; }

        public bool CanSelect { get; }

        public override string ToString()
        {
            return Value;
        }
    }
}
