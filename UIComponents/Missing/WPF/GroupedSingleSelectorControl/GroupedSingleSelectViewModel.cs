using System;
using System.Collections.Generic;
using System.Linq;

namespace Com.Torsatra.ServiceManager.UIComponents.WPF.GroupedSingleSelectorControl
{
    /// <summary>
    /// A node of a selector tree: a group holds its items as children.
    /// </summary>
    public class TreeItemViewModel<T> : BaseViewModel
    {
        public TreeItemViewModel(T key, string caption)
            : this(key, caption, new TreeItemViewModel<T>[0])
        {
        }

        private TreeItemViewModel(T key, string caption, IReadOnlyList<TreeItemViewModel<T>> children)
        {
            Key = key;
            Caption = caption;
            Children = children;
        }

        public T Key { get; }

        public string Caption { get; }

        public IReadOnlyList<TreeItemViewModel<T>> Children { get; }

        internal static TreeItemViewModel<T> Group(string caption, IReadOnlyList<TreeItemViewModel<T>> children)
        {
            return new TreeItemViewModel<T>(default(T), caption, children);
        }
    }

    /// <summary>
    /// Picks one item of a list whose items are shown under their groups.
    /// </summary>
    public class GroupedSingleSelectViewModel<T> : BaseViewModel
    {
        private IReadOnlyList<TreeItemViewModel<T>> groups = new TreeItemViewModel<T>[0];
        private T selectedKey;

        public IReadOnlyList<TreeItemViewModel<T>> Groups
        {
            get { return groups; }
            private set { SetPropertyValue(ref groups, value); }
        }

        public IEnumerable<TreeItemViewModel<T>> AllItems
        {
            get { return Groups.SelectMany(group => group.Children); }
        }

        public T SelectedKey
        {
            get { return selectedKey; }
            set { SetPropertyValue(ref selectedKey, value); }
        }

        /// <summary>
        /// Replaces the items: the groups in the dictionary's order, each with its items in list
        /// order.
        /// </summary>
        public void Init<TItem>(IReadOnlyDictionary<string, IReadOnlyList<TItem>> items, Func<TItem, TreeItemViewModel<T>> createItem)
        {
            Groups = items.Select(group => TreeItemViewModel<T>.Group(group.Key, group.Value.Select(createItem).ToList())).ToList();
        }
    }
}
