/*
 * Groups remote-system games into a two-level filter. The outer level is the remote system name,
 * sorted by name. The inner level is game caption, where games that share a caption merge into one
 * item holding all their GUIDs. The public constructor loads these groups and starts with every
 * item selected. GetGameIds turns the current selection and a wallet list into game GUIDs,
 * treating an empty list as no restriction. The IGroupedMultiSelector members expose the groups
 * and the selection as plain objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Com.Torsatra.ServiceManager.BaseUI;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Common.Games;
using Com.Torsatra.ServiceManager.ReportsBase.Selectors;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.GameFilterItem;

internal class RemoteGamesFilter : BaseGameFilter<BLBaseGUID>, IGroupedMultiSelector
{
    /// <summary>
    /// Used only by Create. It skips Init, so it loads no remote systems itself.
    /// </summary>
    private RemoteGamesFilter()
    {
    }

    public RemoteGamesFilter(SelectorParameters parameters) : base(parameters.Server)
    {
        Init();

        // Must follow Init, because every loaded item starts selected.
        foreach (ICollection<GameItem<BLBaseGUID>> currCategory in gameCategoriesDictionary.Values)
        {
            selectedGameItems.AddRange(currCategory);
        }
    }

    protected override BaseGameFilter<BLBaseGUID> Create()
    {
        return new RemoteGamesFilter();
    }

    private void Init()
    {
        // The sorted dictionary orders systems by name. Add throws ArgumentException if two remote
        // systems share a Name.
        var remoteSystemsDictionary = new SortedDictionary<string, ICollection<BLRemoteGame>>();

        foreach (var game in GamesConfig.RemoteSystemGamesDictionary.Values)
        {
            remoteSystemsDictionary.Add(game.Name, game.Games.Values);
        }

        foreach (var remoteSystems in remoteSystemsDictionary)
        {
            AddRemoteSystem(remoteSystems.Key, remoteSystems.Value);
        }
    }

    private void AddRemoteSystem(string remoteSystemName, ICollection<BLRemoteGame> games)
    {
        // A system with null or no games gets no group at all.
        if (games == null || !games.Any())
        {
            return;
        }

        var gameCategoryDictionary = new Dictionary<string, GameItem<BLBaseGUID>>();

        foreach (var game in games)
        {
            ICollection<BLBaseGUID> gamesItems;
            string gameName = game.Caption;
            // Games with the same caption share one item. For example, captions X, X and Y with
            // GUIDs g1, g2 and g3 give item X with [g1, g2] and item Y with [g3].
            if (gameCategoryDictionary.ContainsKey(gameName))
            {
                gamesItems = gameCategoryDictionary[gameName].Key;
            }
            else
            {
                gamesItems = new List<BLBaseGUID>();
                var categoryItem = new GameItem<BLBaseGUID>(gamesItems, gameName);
                gameCategoryDictionary.Add(gameName, categoryItem);
            }

            gamesItems.Add(game.Guid);
        }

        var gamesItemsList = gameCategoryDictionary.Values.ToList();
        gamesItemsList.Sort();

        gameCategoriesDictionary.Add(remoteSystemName, gamesItemsList);
    }

    public IReadOnlyList<BLBaseGUID> GetGameIds(IReadOnlyList<BLBaseGUID> walletIds)
    {
        if (walletIds == null)
        {
            throw new ArgumentNullException("walletIds");
        }

        // Empty wallets and empty games return all remote games. Only empty wallets returns the
        // selection. Only an empty selection returns the wallets' games. Otherwise the result is
        // limited by both.
        var selectedIds = GetSelectedIds();
        bool emptyWallets = !walletIds.Any();
        bool emptySelectedGames = !selectedIds.Any();
        if (emptyWallets && emptySelectedGames)
        {
            return GamesConfig.RemoteGamesDictionary.Keys.ToList();
        }

        if (emptyWallets)
        {
            return selectedIds;
        }

        if (emptySelectedGames)
        {
            return GamesConfig.GetRemoteGamesDictionary(walletIds).Keys.ToList();
        }

        return GamesConfig.GetRemoteGamesDictionary(selectedIds, walletIds).Keys.ToList();
    }

    IReadOnlyList<object> IGroupedMultiSelector.SelectedItems
    {
        get => selectedGameItems;
        set
        {
            // Clear runs before the cast. If any value is not a GameItem<BLBaseGUID>, the
            // selection is left empty when InvalidCastException is thrown.
            selectedGameItems.Clear();
            selectedGameItems.AddRange(value.Cast<GameItem<BLBaseGUID>>().ToList());
        }
    }

    /// <summary>
    /// A new dictionary and new lists are built on every read.
    /// </summary>
    IReadOnlyDictionary<object, IReadOnlyList<object>> IGroupedMultiSelector.Dictionary =>
        gameCategoriesDictionary.ToDictionary(pair => (object) pair.Key, pair => (IReadOnlyList<object>) pair.Value.Cast<object>().ToList());
}
