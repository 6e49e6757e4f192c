using System;
using System.Collections.Generic;
using System.Linq;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Common.GUI;
using Com.Torsatra.ServiceManager.ReportsBase.Selectors;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.GameFilterItem
{
    /// <summary>
    /// A choice of one casino game (by name) among the games of the server grouped by filter
    /// category; groups and games sort by name, games without a known category go under "Other".
    /// </summary>
    [Serializable]
    public class GamesSingleSelector : ICloneable
    {
        private GamesSingleSelector()
        {
        }

        public GamesSingleSelector(SelectorParameters parameters)
        {
            var config = SessionDataCache.Instance[parameters.Server].GamesConfig;

            GameCategoriesDictionary = config.CasinoGamesDictionary.Values
                .GroupBy(game => game.FilterCategory != null && config.GameFilterCategories.TryGetValue(game.FilterCategory, out var category) ? category.Name : "Other")
                .OrderBy(group => group.Key)
                .ToDictionary(group => group.Key, group => (IReadOnlyList<ComboDictionaryItem<string>>)group
                    .Select(game => new ComboDictionaryItem<string>(game.Name, game.Caption)).OrderBy(item => item.Value).ToList());
        }

        public IReadOnlyDictionary<string, IReadOnlyList<ComboDictionaryItem<string>>> GameCategoriesDictionary { get; private set; }

        public string SelectedGameName { get; set; }

        public object Clone()
        {
            return new GamesSingleSelector { GameCategoriesDictionary = GameCategoriesDictionary, SelectedGameName = SelectedGameName };
        }

        public override string ToString()
        {
            return SelectedGameName;
        }
    }
}
