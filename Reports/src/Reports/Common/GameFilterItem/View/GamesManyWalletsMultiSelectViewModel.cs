/*
 * Multi-select view model whose item keys are collections of game names, so one tree entry can
 * stand for several names.
 */
using System.Collections.Generic;
using System.Linq;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.GameFilterItem.View;

internal class GamesManyWalletsMultiSelectViewModel : BaseGamesMultiSelectViewModel<ICollection<string>>
{
    private void SetSelectedGames(IReadOnlyList<string> gameNames)
    {
        // An item is selected if any of its names is in gameNames. For example, ["A"] selects the
        // item keyed ["A", "B"], and GetSelectedGames then returns both A and B.
        base.SelectedKeys = base.AllItems.Where(item => gameNames.Intersect(item.Key).Any()).Select(item => item.Key).ToList();
    }

    public IReadOnlyList<string> GetSelectedGames()
    {
        return base.SelectedKeys.SelectMany(item => item).ToList();
    }

    /// <summary>
    /// An empty list means everything is selected, which matches
    /// GetSelectedGamesEmptyWhenAllSelected.
    /// </summary>
    public void SetSelectedGamesEmptyWhenAllSelected(IReadOnlyList<string> gameNames)
    {
        if (gameNames.Any())
        {
            SetSelectedGames(gameNames);
        }
        else
        {
            base.SelectAll();
        }
    }

    public IReadOnlyList<string> GetSelectedGamesEmptyWhenAllSelected()
    {
        return base.GetSelectedKeysEmptyWhenAllSelected().SelectMany(item => item).ToList();
    }
}
