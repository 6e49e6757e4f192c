/*
 * Base view model for grouped game multi-selectors. SetGames passes grouped combo items to the
 * base Init, which makes each item a tree entry under its group with that item's key and value as
 * its content.
 */
using System.Collections.Generic;
using Com.Torsatra.ServiceManager.Reports.Common.GUI;
using Com.Torsatra.ServiceManager.UIComponents.WPF.GroupedMultiSelectorControl;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.GameFilterItem.View;

internal class BaseGamesMultiSelectViewModel<TKey> : GroupedMultiSelectViewModel<TKey>
{
    public void SetGames<TItem>(IReadOnlyDictionary<string, IReadOnlyList<TItem>> items) where TItem : ComboDictionaryItem<TKey>
    {
        base.Init(items, (item, groupTreeItem) => new TreeMultiItemViewModel<TKey>(groupTreeItem, item.Key, item.Value));
    }
}
