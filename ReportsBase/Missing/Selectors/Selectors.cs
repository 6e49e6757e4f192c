/*
 * Provides what multi-choice filter selectors share: a dictionary from item key to display value,
 * and an ordered list of the chosen keys. Init replaces the items and drops stale choices, and
 * SelectItems replaces the choice. The copy constructor lets subclasses clone both parts. The
 * IListSelector members take object keys and cast them to TKey before passing them to the typed
 * members.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Com.Torsatra.ServiceManager.BizLogic;

namespace Com.Torsatra.ServiceManager.ReportsBase.Selectors
{
    /// <summary>
    /// What a selector of a filter property is made with: the property's attribute and the server.
    /// </summary>
    public class SelectorParameters
    {
        public SelectorParameters(Attribute attribute, IServer server)
        {
            Attribute = attribute;
            Server = server;
        }

        public Attribute Attribute { get; }

        public IServer Server { get; }
    }

    public interface IBaseMultiSelector<T>
    {
        void SetSelectedIds(IReadOnlyList<T> keys);

        ICollection<T> GetSelectedIds();
    }

    /// <summary>
    /// A choice of some of the items of a dictionary; Init drops the selected keys that the new
    /// dictionary lacks.
    /// </summary>
    [Serializable]
    public abstract class BaseMultiSelector<TKey, TValue> : ICloneable, IListSelector
    {
        private readonly Dictionary<TKey, TValue> items = new Dictionary<TKey, TValue>();
        private readonly List<TKey> selectedIds = new List<TKey>();

        protected BaseMultiSelector()
        {
        }

        protected BaseMultiSelector(BaseMultiSelector<TKey, TValue> selector)
        {
            // The items are copied through Init, so the copy gets its own dictionary. Init's
            // pruning runs while selectedIds is still empty, and the source's selection is added
            // afterwards unchanged.
            Init(selector.items);
            selectedIds.AddRange(selector.selectedIds);
        }

        public IReadOnlyDictionary<TKey, TValue> Items => items;

        public IReadOnlyList<TKey> SelectedIds => selectedIds;

        public void Init(IDictionary<TKey, TValue> dictionary)
        {
            items.Clear();

            foreach (var pair in dictionary)
            {
                items.Add(pair.Key, pair.Value);
            }

            // Example: with [A, B] selected and a new dictionary holding A and C, the selection
            // becomes [A].
            selectedIds.RemoveAll(key => !items.ContainsKey(key));
        }

        public void SelectItems(IEnumerable<TKey> keys)
        {
            selectedIds.Clear();
            // Repeated keys are dropped in order of first appearance: [A, A, B] is stored as [A,
            // B].
            selectedIds.AddRange(keys.Distinct());
        }

        public abstract object Clone();

        IEnumerable<KeyValuePair<object, string>> IListSelector.GetItems()
        {
            return items.Select(pair => new KeyValuePair<object, string>(pair.Key, Convert.ToString(pair.Value)));
        }

        bool IListSelector.IsSelected(object key)
        {
            // The cast throws when key is not a TKey.
            return selectedIds.Contains((TKey)key);
        }

        void IListSelector.SelectKeys(IEnumerable<object> keys)
        {
            SelectItems(keys.Cast<TKey>());
        }

        public override string ToString()
        {
            // Every selected key must be in items here. SelectItems does not check keys against
            // items, and a key that is missing makes the indexer throw KeyNotFoundException.
            return string.Join(", ", selectedIds.Select(key => items[key]));
        }
    }
}
