/*
 * Pairs a key with the text a list or combo shows, and ToString returns that text, so controls
 * that display items through ToString show Value. GuidItemViewModel keys by BLBaseGUID and adds
 * fixed enabled and visible flags.
 */
using Com.Torsatra.ServiceManager.BizLogic;

namespace Com.Torsatra.ServiceManager.Reports.Common.GUI
{
    /// <summary>
    /// An item of a combo or list: its key and the text it shows.
    /// </summary>
    public class ComboDictionaryItem<T>
    {
        public ComboDictionaryItem(T key, string value)
        {
            Key = key;
            Value = value;
        }

        public T Key { get; }

        public string Value { get; }

        public override string ToString()
        {
            return Value;
        }
    }

    public class GuidItemViewModel : ComboDictionaryItem<BLBaseGUID>
    {
        public GuidItemViewModel(BLBaseGUID key, string value, bool isEnabled, bool isVisible)
            : base(key, value)
        {
            IsEnabled = isEnabled;
            IsVisible = isVisible;
        }

        public bool IsEnabled { get; }

        public bool IsVisible { get; }
    }
}
