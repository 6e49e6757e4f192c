using System.Linq;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.Games.View;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.Games.CasinoGamesAppearance.View
{
    internal class GameSettingsViewModelFactory
    {
        private readonly IServer server;

        public GameSettingsViewModelFactory(IServer server)
        {
            this.server = server;
        }

        /// <summary>
        /// The settings of a game of that type; a casino game's for the given wallet.
        /// </summary>
        public GameSettingsViewModel Create(CasinoGameClientAppearanceType type, BLBaseGUID id, BLBaseGUID wallet)
        {
            return new GameSettingsViewModel(type, id, wallet, new CasinoGamesSettingsRepository(server), new RemoteGamesRepository(server), server.Url);
        }

        /// <summary>
        /// The settings of a new external game, of the given remote system when there is one.
        /// </summary>
        public GameSettingsViewModel CreateExternal(BLBaseGUID remoteSystemId)
        {
            return new GameSettingsViewModel(SessionDataCache.Instance[server].GamesConfig.RemoteSystemGamesDictionary.Values.ToList(), remoteSystemId, new RemoteGamesRepository(server), server.Url);
        }
    }
}
