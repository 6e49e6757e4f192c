/*
 * Lists the club games a wallet offers. The finder first checks that the wallet is one of the
 * server's wallets with the given attributes, taken from the session cache, and returns an empty
 * sequence otherwise. Only then does the games service call the server for the wallet's club
 * games. It wraps each game in a BLClubGame and keeps those whose meta type has the service's
 * flag. A subclass decides the default game.
 */
using System.Collections.Generic;
using System.Linq;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Common.Games;
using Com.Torsatra.ServiceManager.Reports.Common.ServerConstants;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Common
{
    /// <summary>
    /// Finds the games of a service in a wallet, for the wallets of the given kinds only; a
    /// subclass chooses the default one.
    /// </summary>
    internal abstract class BaseGamesFinder
    {
        private readonly BaseGamesService gamesService;
        private readonly WalletAttributes walletAttributes;
        private readonly IServer server;

        protected BaseGamesFinder(BaseGamesService gamesService, WalletAttributes walletAttributes, IServer server)
        {
            this.gamesService = gamesService;
            this.walletAttributes = walletAttributes;
            this.server = server;
        }

        public IEnumerable<BLBaseGame> GetGames(BLBaseGUID walletId)
        {
            // A wallet of another kind gets no server call and an empty result, not an error.
            return SessionDataCache.Instance[server].GetWalletTypes(walletAttributes).ContainsKey(walletId)
                ? gamesService.GetGames(walletId)
                : Enumerable.Empty<BLBaseGame>();
        }

        public abstract BLBaseGame GetDefaultGame(BLBaseGUID walletId);
    }

    /// <summary>
    /// The club games of one meta type (poker, rummy, ...) that the server offers in a wallet, in
    /// the server's order.
    /// </summary>
    internal class BaseGamesService
    {
        public static readonly MethodId GET_CLUB_GAMES = new MethodId(nameof(GET_CLUB_GAMES), "Get club games of a wallet");

        private readonly ServerConnect server;
        private readonly GameMetaType metaType;

        public BaseGamesService(ServerConnect server, GameMetaType metaType)
        {
            this.server = server;
            this.metaType = metaType;
        }

        public IReadOnlyList<BLBaseGame> GetGames(BLBaseGUID walletId)
        {
            // Read once per call and shared by every game built from this reply.
            var gameMetaTypes = SessionDataCache.Instance[server].Constants.GameMetaTypes;

            // OfType drops any reply object that is not a TClubGame. HasFlag keeps a game whose
            // meta type contains every flag of the service's type, so a game marked with more
            // types than that still stays.
            return server.Transport.Call(GET_CLUB_GAMES.Name, new object[] { walletId.PrepareGuid() }).Objects.OfType<TClubGame>()
                .Select(game => (BLBaseGame)new BLClubGame(game, gameMetaTypes)).Where(game => game.MetaType.HasFlag(metaType)).ToList();
        }
    }

    internal class BLClubGame : BLBaseClubGame
    {
        public BLClubGame(TClubGame transport, BLGameMetaTypes gameMetaTypes)
            : base(transport, gameMetaTypes)
        {
        }
    }
}
