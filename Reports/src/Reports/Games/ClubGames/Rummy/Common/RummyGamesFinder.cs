/*
 * Finds rummy games for a wallet through the base finder's lookup, built from the passed games
 * service, wallet attributes and server, and takes the first game found as the default.
 */
#region Using Directives

using System.Linq;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Common.Games;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Common;

#endregion

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Rummy.Common {
    internal class RummyGamesFinder : BaseGamesFinder {
        public RummyGamesFinder(BaseGamesService gamesService, WalletAttributes walletAttributes, IServer server)
            : base(gamesService, walletAttributes, server) {}

        /// <summary>
        /// The order of GetGames decides the default; with no games, FirstOrDefault gives the
        /// type's default value.
        /// </summary>
        public override BLBaseGame GetDefaultGame(BLBaseGUID walletId) => GetGames(walletId).FirstOrDefault();
    }
}
