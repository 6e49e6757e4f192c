using System.Collections.Generic;

namespace Com.Torsatra.ServiceManager.ReportsBase.Selectors
{
    /// <summary>
    /// A choice of some items of a list, each shown by its caption.
    /// </summary>
    public interface IListSelector
    {
        IEnumerable<KeyValuePair<object, string>> GetItems();

        bool IsSelected(object key);

        void SelectKeys(IEnumerable<object> keys);
    }
}
