/*
 * Keeps a serializable games choice. GameItem groups game ids under one caption. BaseGameFilter
 * holds the grouped items, the selected items and the server whose session cache supplies the
 * games config. Subclasses supply an empty instance through Create, which Clone then fills.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Com.Torsatra.ServiceManager.BizLogic;

namespace Com.Torsatra.ServiceManager.Reports.Common.Games
{
    /// <summary>
    /// An item of a games choice: the ids of the games of one caption; items sort by caption.
    /// </summary>
    [Serializable]
    public class GameItem<T> : IComparable<GameItem<T>>
    {
        public GameItem(ICollection<T> key, string name)
        {
            Key = key;
            Name = name;
        }

        public ICollection<T> Key { get; }

        public string Name { get; }

        public int CompareTo(GameItem<T> other)
        {
            // A null other compares as a null name, which sorts before any name.
            return string.Compare(Name, other?.Name, StringComparison.CurrentCulture);
        }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// A choice of games in groups (group name to its items) from the games config of the server.
    /// </summary>
    [Serializable]
    public abstract class BaseGameFilter<T> : ICloneable
    {
        protected readonly Dictionary<string, ICollection<GameItem<T>>> gameCategoriesDictionary = new Dictionary<string, ICollection<GameItem<T>>>();
        protected readonly List<GameItem<T>> selectedGameItems = new List<GameItem<T>>();

        /// <summary>
        /// Not serialized, so a deserialized filter holds null here.
        /// </summary>
        [NonSerialized]
        private IServer server;

        protected BaseGameFilter()
        {
        }

        protected BaseGameFilter(IServer server)
        {
            this.server = server;
        }

        protected BLGamesConfig GamesConfig => SessionDataCache.Instance[server].GamesConfig;

        public IReadOnlyList<T> GetSelectedIds()
        {
            // Ids shared by two selected items appear once: items {1, 2} and {2, 3} give 1, 2 and
            // 3.
            return selectedGameItems.SelectMany(item => item.Key).Distinct().ToList();
        }

        protected abstract BaseGameFilter<T> Create();

        public object Clone()
        {
            // The copy gets its own dictionary and list, but the item collections and GameItem
            // objects in them are shared with this filter.
            var copy = Create();

            copy.server = server;

            foreach (var pair in gameCategoriesDictionary)
            {
                copy.gameCategoriesDictionary.Add(pair.Key, pair.Value);
            }

            copy.selectedGameItems.AddRange(selectedGameItems);
            return copy;
        }

        public override string ToString()
        {
            return string.Join(", ", selectedGameItems);
        }
    }
}
