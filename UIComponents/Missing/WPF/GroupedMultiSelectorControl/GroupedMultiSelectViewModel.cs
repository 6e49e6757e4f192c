using System;
using System.Collections.Generic;
using System.Linq;

namespace Com.Torsatra.ServiceManager.UIComponents.WPF.GroupedMultiSelectorControl
{
    /// <summary>
    /// A node of a check tree: an item is checked or not, a group is checked when all its items
    /// are, unchecked when none is and undetermined (null) otherwise; checking a group checks its
    /// items.
    /// </summary>
    public class TreeMultiItemViewModel<TKey> : BaseViewModel
    {
        private readonly List<TreeMultiItemViewModel<TKey>> children = new List<TreeMultiItemViewModel<TKey>>();
        private bool isChecked;

        public TreeMultiItemViewModel(TreeMultiItemViewModel<TKey> parent, TKey key, string caption)
        {
            Parent = parent;
            Key = key;
            Caption = caption;
            parent?.children.Add(this);
        }

        public TreeMultiItemViewModel<TKey> Parent { get; }

        public TKey Key { get; }

        public string Caption { get; }

        public IReadOnlyList<TreeMultiItemViewModel<TKey>> Children
        {
            get { return children; }
        }

        public bool? IsChecked
        {
            get
            {
                if (children.Count == 0)
                {
                    return isChecked;
                }

                return children.All(child => child.IsChecked == true) ? true : children.Any(child => child.IsChecked != false) ? (bool?)null : false;
            }

            set
            {
                isChecked = value == true;
                children.ForEach(child => child.IsChecked = isChecked);
                RaisePropertyChanged();
                Parent?.RaisePropertyChanged(nameof(IsChecked));
            }
        }
    }

    /// <summary>
    /// Picks any items of a list whose items are shown under their groups.
    /// </summary>
    public class GroupedMultiSelectViewModel<TKey> : BaseViewModel
    {
        private IReadOnlyList<TreeMultiItemViewModel<TKey>> groups = new TreeMultiItemViewModel<TKey>[0];

        public IReadOnlyList<TreeMultiItemViewModel<TKey>> Groups
        {
            get { return groups; }
            private set { SetPropertyValue(ref groups, value); }
        }

        public IEnumerable<TreeMultiItemViewModel<TKey>> AllItems
        {
            get { return Groups.SelectMany(group => group.Children); }
        }

        /// <summary>
        /// The keys of the checked items; setting it checks exactly the items with those keys.
        /// </summary>
        public IReadOnlyList<TKey> SelectedKeys
        {
            get
            {
                return AllItems.Where(item => item.IsChecked == true).Select(item => item.Key).ToList();
            }

            set
            {
                foreach (var item in AllItems)
                {
                    item.IsChecked = value.Contains(item.Key);
                }

                RaisePropertyChanged();
            }
        }

        public void SelectAll()
        {
            SelectedKeys = AllItems.Select(item => item.Key).ToList();
        }

        /// <summary>
        /// The checked keys, or none when every item is checked.
        /// </summary>
        public IReadOnlyList<TKey> GetSelectedKeysEmptyWhenAllSelected()
        {
            return AllItems.All(item => item.IsChecked == true) ? new TKey[0] : SelectedKeys;
        }

        /// <summary>
        /// Replaces the items with the groups in the dictionary's order; createItem makes each item
        /// under the group given.
        /// </summary>
        public void Init<TItem>(IReadOnlyDictionary<string, IReadOnlyList<TItem>> items, Func<TItem, TreeMultiItemViewModel<TKey>, TreeMultiItemViewModel<TKey>> createItem)
        {
            Groups = items.Select(group =>
            {
                var groupItem = new TreeMultiItemViewModel<TKey>(null, default(TKey), group.Key);

                foreach (var item in group.Value)
                {
                    createItem(item, groupItem);
                }

                return groupItem;
            }).ToList();
        }
    }
}
