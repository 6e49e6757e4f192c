/*
 * Single-select view model for game types. It is filled either from a GamesSingleSelector's
 * grouped categories or from a raw grouped dictionary.
 */
using System.Collections.Generic;
using Com.Torsatra.ServiceManager.Reports.Common.GUI;
using Com.Torsatra.ServiceManager.UIComponents.WPF.GroupedSingleSelectorControl;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.GameFilterItem.View;

internal class GameTypeSingleSelectViewModel : GroupedSingleSelectViewModel<string>
{
    public void SetGames(GamesSingleSelector selector)
    {
        SetGames(selector.GameCategoriesDictionary);
        // Runs after the items are loaded, and restores the selector's chosen game name as the
        // selected key.
        base.SelectedKey = selector.SelectedGameName;
    }

    public void SetGames(IReadOnlyDictionary<string, IReadOnlyList<ComboDictionaryItem<string>>> items)
    {
        base.Init(items, item => new TreeItemViewModel<string>(item.Key, item.Value));
    }
}
