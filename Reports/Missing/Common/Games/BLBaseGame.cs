/*
 * Turns the games config the server sends into business objects and lookups. Each game copies its
 * ids and texts from its transport object. It then derives a GameMetaType flag set by matching its
 * meta type ids against the session's BLGameMetaTypes. BLGamesConfig builds its lookups once, in
 * its constructor: casino games by name, filter categories and remote systems by id, and all
 * remote games of all systems by id. The two GetRemoteGamesDictionary methods filter that last
 * lookup by wallet.
 */
using System.Collections.Generic;
using System.Linq;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Common.ServerConstants;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Common.Games
{
    /// <summary>
    /// A game of the games config; its meta type joins the flags of the meta type ids it has.
    /// </summary>
    public abstract class BLBaseGame
    {
        protected BLBaseGame(TBaseGame transport, BLGameMetaTypes gameMetaTypes)
        {
            Guid = transport.guid.GetBaseGUID();
            Name = transport.name;
            Caption = transport.caption;
            FilterCategory = transport.filterCategory.GetBaseGUID();
            Options = TLConverterBase.GetGUIDsList(transport.options);

            var ids = TLConverterBase.GetGUIDsList(transport.metaTypes);

            // Each listed enum value is matched through reflection to the BLGameMetaTypes property
            // of the same name. Every value here therefore needs a property with exactly that
            // name, or GetProperty returns null and the call throws. A game whose ids hold the
            // Poker and Remote ids gets Poker | Remote; a game with no match keeps the default
            // value.
            foreach (var type in new[] { GameMetaType.Poker, GameMetaType.ChinesePoker, GameMetaType.Casino, GameMetaType.Rummy, GameMetaType.Remote })
            {
                // The list's Contains compares with BLBaseGUID's Equals.
                if (ids.Contains((BLBaseGUID)typeof(BLGameMetaTypes).GetProperty(type.ToString()).GetValue(gameMetaTypes)))
                {
                    MetaType |= type;
                }
            }
        }

        public BLBaseGUID Guid { get; }

        public string Name { get; }

        public string Caption { get; }

        public BLBaseGUID FilterCategory { get; }

        public IReadOnlyList<BLBaseGUID> Options { get; }

        public GameMetaType MetaType { get; }

        public override string ToString()
        {
            return Caption;
        }
    }

    public abstract class BLBaseClubGame : BLBaseGame
    {
        protected BLBaseClubGame(TBaseClubGame transport, BLGameMetaTypes gameMetaTypes)
            : base(transport, gameMetaTypes)
        {
        }
    }

    public class BLRemoteGame : BLBaseGame
    {
        public BLRemoteGame(TRemoteSystemGame transport, BLGameMetaTypes gameMetaTypes)
            : base(transport, gameMetaTypes)
        {
            Wallets = TLConverterBase.GetGUIDsList(transport.wallets);
        }

        public IReadOnlyList<BLBaseGUID> Wallets { get; }
    }

    public class BLRemoteSystemGames
    {
        public BLRemoteSystemGames(TRemoteSystemGames transport, BLGameMetaTypes gameMetaTypes)
        {
            Guid = transport.guid.GetBaseGUID();
            Name = transport.name;
            // A missing games array gives an empty dictionary; two games with the same id make
            // ToDictionary throw ArgumentException.
            Games = (transport.games ?? new TRemoteSystemGame[0]).Select(game => new BLRemoteGame(game, gameMetaTypes)).ToDictionary(game => game.Guid);
        }

        public BLBaseGUID Guid { get; }

        public string Name { get; }

        public Dictionary<BLBaseGUID, BLRemoteGame> Games { get; }
    }

    public class BLGameFilterCategory
    {
        public BLGameFilterCategory(TGameFilterCategory transport)
        {
            Guid = transport.guid.GetBaseGUID();
            Name = transport.name;
        }

        public BLBaseGUID Guid { get; }

        public string Name { get; }
    }

    /// <summary>
    /// The games of the session: casino games by name, filter categories and remote systems by
    /// id, remote games by id, also of given wallets.
    /// </summary>
    public class BLGamesConfig
    {
        public BLGamesConfig(TGamesConfig transport, BLGameMetaTypes gameMetaTypes)
        {
            // A null transport or a null array yields an empty dictionary. Casino games are keyed
            // by name, so two games with one name throw ArgumentException, and each is stored as
            // its BLBaseGame base type.
            CasinoGamesDictionary = (transport?.casinoGames ?? new TCasinoGame[0]).ToDictionary(game => game.name, game => (BLBaseGame)new BLCasinoGame(game, gameMetaTypes));
            GameFilterCategories = (transport?.gameFilterCategories ?? new TGameFilterCategory[0]).Select(category => new BLGameFilterCategory(category)).ToDictionary(category => category.Guid);
            RemoteSystemGamesDictionary = (transport?.remoteSystems ?? new TRemoteSystemGames[0]).Select(system => new BLRemoteSystemGames(system, gameMetaTypes)).ToDictionary(system => system.Guid);
            // Built from the systems just made, so it must come after them; a game id found in two
            // systems throws ArgumentException.
            RemoteGamesDictionary = RemoteSystemGamesDictionary.Values.SelectMany(system => system.Games.Values).ToDictionary(game => game.Guid);
        }

        public IReadOnlyDictionary<string, BLBaseGame> CasinoGamesDictionary { get; }

        public IReadOnlyDictionary<BLBaseGUID, BLGameFilterCategory> GameFilterCategories { get; }

        public IReadOnlyDictionary<BLBaseGUID, BLRemoteSystemGames> RemoteSystemGamesDictionary { get; }

        public IReadOnlyDictionary<BLBaseGUID, BLRemoteGame> RemoteGamesDictionary { get; }

        /// <summary>
        /// The remote games played in any of the wallets.
        /// </summary>
        public IReadOnlyDictionary<BLBaseGUID, BLRemoteGame> GetRemoteGamesDictionary(IReadOnlyList<BLBaseGUID> walletIds)
        {
            // Every known remote game id is passed on, so only the wallet test filters.
            return GetRemoteGamesDictionary(RemoteGamesDictionary.Keys.ToList(), walletIds);
        }

        /// <summary>
        /// Those of the given remote games played in any of the wallets.
        /// </summary>
        public IReadOnlyDictionary<BLBaseGUID, BLRemoteGame> GetRemoteGamesDictionary(IReadOnlyList<BLBaseGUID> gameIds, IReadOnlyList<BLBaseGUID> walletIds)
        {
            // Ids with no known game are skipped, and a game stays when any of its wallets is in
            // walletIds. With game A in wallets W1 and W2, game B in W3, and walletIds [W2], only
            // A is returned. Empty walletIds return nothing, and an id listed twice in gameIds
            // throws ArgumentException.
            return gameIds.Where(RemoteGamesDictionary.ContainsKey).Select(id => RemoteGamesDictionary[id])
                .Where(game => game.Wallets.Any(walletIds.Contains)).ToDictionary(game => game.Guid);
        }
    }
}
